/*
 * When no popup is open, a click on this collider opens the "WindowClosed" popup through the scene
 * controller.
 */
using UnityEngine;

public class SmallWindowScript : MonoBehaviour {
	
	private SceneController sceneController;


	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
	
	}
	
	void OnMouseDown()
	{
		if(!sceneController.isPopupSet())
		{
			sceneController.showPopup("WindowClosed");
		}
	}
}
