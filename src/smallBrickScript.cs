/*
 * Opens the BricksBg popup on click, unless a popup is already set.
 */
using UnityEngine;

public class smallBrickScript : MonoBehaviour
{
	private SceneController sceneController;
	
	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
	}

	void OnMouseDown() {
		if (!sceneController.isPopupSet()){
			sceneController.showPopup ("BricksBg");
		}
	}

}
