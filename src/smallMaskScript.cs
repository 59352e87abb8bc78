/*
 * Registers the WallZoom popup at start and opens it on click unless a popup is already showing.
 */
using UnityEngine;

public class smallMaskScript : MonoBehaviour
{
	private SceneController sceneController;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		sceneController.addPopups (new string[]{"WallZoom"});
	}

	void OnMouseDown(){
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup ("WallZoom");
		}
	}
}
