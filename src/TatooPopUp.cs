/*
 * Clicking this object logs whether a popup is set and opens the "BGForTattoo" popup only when
 * none is.
 */
using UnityEngine;

public class TatooPopUp : MonoBehaviour {

    private SceneController sceneController;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
    }


    private void OnMouseDown()
    {
        print("isPopupSet: " + sceneController.isPopupSet());
        if (!sceneController.isPopupSet()) {

            sceneController.showPopup("BGForTattoo");
        }
    }
}
