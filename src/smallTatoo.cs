using UnityEngine;

/// <summary>
/// Small tatoo.
/// </summary>
public class smallTatoo : MonoBehaviour
{
	SceneController sceneController;
	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		if (!sceneController.isPopupSet ()) {
			// Ads are turned off while the tattoo puzzle popup is shown.
			sceneController.showPopup ("S23PuzzleBg");
			GameController.controller.resetAdDisable (true);
			GameController.controller.showAds (false);
		}
	}
}
