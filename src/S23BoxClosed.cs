using UnityEngine;

/// <summary>
/// S23 box closed.
/// </summary>
public class S23BoxClosed : MonoBehaviour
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
		// Opens the knob puzzle popup only when no other popup is open.
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup ("ToOpeneBox01");
		}
	}
}
