/*
 * Opens the PuzzleBg popup when clicked, unless another popup is already showing.
 */
using UnityEngine;

public class smallPuzzle3 : MonoBehaviour {


	SceneController sceneController;
	

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
	}

	void OnMouseDown()
	{
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup("PuzzleBg");
		}
	}
}
