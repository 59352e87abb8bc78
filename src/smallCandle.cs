/*
 * Opens the Candle popup on click, unless a popup is already set.
 */
using UnityEngine;

public class smallCandle : MonoBehaviour
{
	private SceneController sceneController;
	
	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
	}

	void OnMouseDown() {
		if (!sceneController.isPopupSet()){
			sceneController.showPopup ("Candle");
		}
	}
}
