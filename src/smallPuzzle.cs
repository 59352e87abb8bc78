/*
 * Opens the S25PuzzleBg popup and starts set 1 of its puzzle when this object is named
 * smallPuzzle1, or set 2 for any other name; nothing happens while another popup is showing.
 */
using UnityEngine;

public class smallPuzzle : MonoBehaviour {


	SceneController sceneController;
	S25PuzzleScript s25PuzzleScript;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		s25PuzzleScript = sceneController.getGameObject ("S25PuzzleBg").GetComponent<S25PuzzleScript> ();
	}

	void OnMouseDown()
	{
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup("S25PuzzleBg");
			if(this.gameObject.name == "smallPuzzle1")
			{
				s25PuzzleScript.initSymbols(1);
			}
			else
			{
				s25PuzzleScript.initSymbols(2);
			}
		}
	}
}
