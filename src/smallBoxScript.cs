/*
 * When no popup is open, a click on this collider opens the "BGForBox" popup through the scene
 * controller.
 */
using UnityEngine;

public class smallBoxScript : MonoBehaviour {
	
	private SceneController sceneController;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
	}
	
	void OnMouseDown()
	{
		if(!sceneController.isPopupSet())
		{
			sceneController.showPopup("BGForBox");
		}
	}
}
