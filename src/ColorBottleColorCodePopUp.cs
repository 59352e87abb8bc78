/*
 * Clicking this object switches from the bottle popup to the colour-code popup, opening the new
 * one before closing the old.
 */
using UnityEngine;

public class ColorBottleColorCodePopUp : MonoBehaviour {

    private SceneController sceneController;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
    }


    private void OnMouseDown()
    {
        sceneController.showPopup("ColorCodeBg");
        sceneController.hidePopup("BottleBg");
    }
}
