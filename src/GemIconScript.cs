/*
 * Opens the settings panel on its gem page and plays a click when the icon is tapped, using the
 * panel found through the controller in Start.
 */
using UnityEngine;

public class GemIconScript : MonoBehaviour {
	GameController gameController;
	GameObject settngsPanel;
	SettingsPanelScript settingsPanelScript;

	// Use this for initialization
	void Start () {
		 gameController = GameController.controller;
		 settngsPanel = gameController.getSettingsPanel();
		 settingsPanelScript = settngsPanel.GetComponent<SettingsPanelScript>();
	}
	
	void OnMouseDown () {
		settingsPanelScript.showPanel("gem");
		GameController.controller.playSound("Click2");
	}
}
