/*
 * Hides the BoxOpened object at start and, when clicked while no popup is open, opens the S26BoxBg
 * popup instead.
 */
using UnityEngine;

public class BoxClossedScript : MonoBehaviour {

	SceneController sceneController;
	
	GameObject boxOpened;
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		
		boxOpened = sceneController.getGameObject ("BoxOpened");
		boxOpened.SetActive (false);
	}

	void OnMouseDown()
	{
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup("S26BoxBg");
		}
	}
}
