/*
 * Replay button. setSceneController must run before any tap. A tap re-enables all colliders, hides
 * the settings panel two levels up the hierarchy and replays the level.
 */
using UnityEngine;

public class ReplayLevelScript : MonoBehaviour {
	private SceneController sceneController;
	private GameController gameController;
	private GameObject settngsPanel;

	public void setSceneController (SceneController SceneCntrlr) {
		sceneController = SceneCntrlr;
		gameController = GameController.controller;
		settngsPanel = gameObject.transform.parent.transform.parent.gameObject;
	}

	void OnMouseDown () {
		gameController.resetAllColliders (true);
				settngsPanel.SetActive (false);
		sceneController.ReplayLevel ();
		GameController.controller.playSound ("Touch");
	}

}
