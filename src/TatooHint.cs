using UnityEngine;

/// <summary>
/// Tatoo hint.
/// </summary>
public class TatooHint : MonoBehaviour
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
		// Opens the hint popup only when no other popup is open.
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup ("S23HintBg");
		}
	}
}
