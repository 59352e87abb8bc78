/*
 * A click on this child of the settings panel resets colliders unless updatesSet is on, calls the
 * panel's checkWtShow and plays the click sound.
 */
using UnityEngine;

public class settingsBack : MonoBehaviour
{
	private GameObject settngsPanel;
	private GameController gameController;
	private SettingsPanelScript settingsPanelScript;
	
	private void Start ()
	{
		gameController=GameController.controller;
		
		settngsPanel=gameObject.transform.parent.gameObject;
		settingsPanelScript=settngsPanel.GetComponent<SettingsPanelScript>();
	}
	
	void OnMouseDown ()
	{
		// Colliders are reset only when updatesSet is false.
		if(!gameController.updatesSet)
		{
			gameController.resetAllColliders(true);
		}
		
		settingsPanelScript.checkWtShow();
		
		GameController.controller.playSound("Click");
	}
}
