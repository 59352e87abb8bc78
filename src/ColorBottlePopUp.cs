/*
 * Clicking this object opens the bottle popup, but only when no other popup is already showing.
 */
using UnityEngine;

public class ColorBottlePopUp : MonoBehaviour {

    private SceneController sceneController;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
    }


    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {

            sceneController.showPopup("BottleBg");
        }

    }
}
