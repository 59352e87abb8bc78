/*
 * Clicking the closed door opens the "S2BgForDoor" popup when no popup is showing. It also moves
 * the back button and turns ads off.
 */
using UnityEngine;

public class S2DoorClosedScript : MonoBehaviour {
	private SceneController sceneController;	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		sceneController.addPopups(new string[]{"S2BgForDoor"});
	}
	
	void OnMouseDown(){
		if(!sceneController.isPopupSet()){
			sceneController.showPopup("S2BgForDoor");
			sceneController.changeBackButtonPos(-2.1f, -0.6f);
			GameController.controller.resetAdDisable(true);
			GameController.controller.showAds(false);
		}
	}
}
