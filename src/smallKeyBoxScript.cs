/*
 * On a click with no popup set, it opens BGForBox and then KeyBox. The popup check runs only
 * before the first call.
 */
using UnityEngine;

public class smallKeyBoxScript : MonoBehaviour
{
	private SceneController sceneController;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
	}

	void OnMouseDown() {
		if (!sceneController.isPopupSet()){
			sceneController.showPopup ("BGForBox");
			sceneController.showPopup ("KeyBox");
		}
	}
}
