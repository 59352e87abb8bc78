/*
 * Opens the zoomed clock popup. Start registers the clock and sculpture popups with the
 * SceneController and hides this area until other code shows it. A click with no popup open moves
 * the back button and shows S17ClockZoomed.
 */
using UnityEngine;

public class smallClockArea : MonoBehaviour
{

	SceneController sceneController;

	GameObject wdnPlankInScene;

	GameObject arrow;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		sceneController.addPopups (new string[]{ "S17ClockZoomed", "S17bgForSculpture" });
		wdnPlankInScene = sceneController.getGameObject ("WoodenPlankInScene");

		arrow = sceneController.getGameObject ("Arrow");
		gameObject.SetActive (false);

	}

	void OnMouseDown ()
	{

		if (!sceneController.isPopupSet ()) {

			sceneController.changeBackButtonPos (-2.1f, 0);
			sceneController.showPopup ("S17ClockZoomed");

		}
	}

}
