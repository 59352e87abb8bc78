/*
 * When its collider is pressed, opens the settings panel on its "setting" page and plays a click
 * sound. The panel script is looked up once, at Start.
 */
using UnityEngine;

public class SettingBtnScript : MonoBehaviour {
	GameController gameController;
	GameObject settngsPanel;
	SettingsPanelScript settingsPanelScript;

	void Start () {
		gameController = GameController.controller;
		settngsPanel = gameController.getSettingsPanel();
		settingsPanelScript = settngsPanel.GetComponent<SettingsPanelScript>();
	}

	void OnMouseDown () {
		settingsPanelScript.showPanel("setting");
		GameController.controller.playSound("Click2");
	}
}
