/*
 * At start, registers the names of this scene's popups with the SceneController. When no popup is
 * open, a click opens PuzzleBg.
 */
using UnityEngine;

public class GlassBoxOpenScript : MonoBehaviour
{

	SceneController sceneController;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		sceneController.addPopups (new string[]{ "PuzzleBg", "Candle", "EyeBox", "BGForBox", "WoodenBox", "KeyBox", "BricksBg" , "BgForDoor"});
	}

	void OnMouseDown ()
	{
		if (!sceneController.isPopupSet ()) {

			sceneController.showPopup ("PuzzleBg");

		}
	}

}
