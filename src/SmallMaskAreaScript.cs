/*
 * Registers the BGForMask popup and moves the back button at start, then opens that popup on click
 * unless a popup is already showing.
 */
using UnityEngine;

public class SmallMaskAreaScript : MonoBehaviour
{
	private SceneController sceneController;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		sceneController.addPopups (new string[]{"BGForMask"});
		sceneController.changeBackButtonPos (-2.1f , -0.77f);
	}

	void OnMouseDown(){
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup("BGForMask");
		}
	}
}
