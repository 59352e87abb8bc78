/*
 * On a tap, opens the settings panel in its "help" view and plays a click sound; the panel script
 * is taken from the game controller at start.
 */
using UnityEngine;

public class QuestionBtnScript : MonoBehaviour {

	private GameController gameController;
	private GameObject settngsPanel;
	private SettingsPanelScript settingsPanelScript;

	// Use this for initialization
	void Start () {
		gameController = GameController.controller;
		settngsPanel = gameController.getSettingsPanel ();
		settingsPanelScript = settngsPanel.GetComponent<SettingsPanelScript> ();
	}

	void OnMouseDown () {
		settingsPanelScript.showPanel ("help");
		GameController.controller.playSound ("Click2");
	}
		
}
