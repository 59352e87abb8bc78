/*
 * A click on this collider opens the "DoorBg" popup through the scene controller, with no
 * open-popup check.
 */
using UnityEngine;

public class DoorClossedBg : MonoBehaviour {

	private SceneController sceneController;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
	}
	
	void OnMouseDown()
	{
		sceneController.showPopup("DoorBg");
	}
}
