/*
 * A click on this symbol passes it to setFrame on the BoxPatternScript of "BGForBox", with no
 * popup check.
 */
using UnityEngine;

public class SymbolScript : MonoBehaviour {

	private SceneController sceneController;
	private BoxPatternScript boxPatternScript;
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		boxPatternScript = sceneController.getGameObject("BGForBox").GetComponent<BoxPatternScript>();
	}

	void OnMouseDown()
	{
		boxPatternScript.setFrame(gameObject);
	}
}
