/*
 * Hides itself at start; once shown, a click opens the FloorZoomed popup unless another popup is
 * already open.
 */
using UnityEngine;

public class GlowScript : MonoBehaviour {
	
	SceneController sceneController;
	

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();

		this.gameObject.SetActive (false);
	}
	
	void OnMouseDown()
	{
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup("FloorZoomed");
		}
	}
}
