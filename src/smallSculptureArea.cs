/*
 * Opens the S17bgForSculpture popup on a click with no popup open, after first moving the back
 * button to a position chosen for that popup.
 */
using UnityEngine;

public class smallSculptureArea : MonoBehaviour
{

	SceneController sceneController;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
	}

	void OnMouseDown ()
	{

		if (!sceneController.isPopupSet ()) {

			sceneController.changeBackButtonPos (-2.1f, -0.4f);
			sceneController.showPopup ("S17bgForSculpture");

		}
	}

}
