/*
 * Registers the scene's five popup names at start. On click it opens the S28BoxBg1 gem-box popup,
 * unless a popup is already open or the mirror is out.
 */
using UnityEngine;

public class smallBoxArea : MonoBehaviour {

	private SceneController sceneController;	
	private S28BgScript s28BgScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		s28BgScript = sceneController.getGameObject("Bg").GetComponent<S28BgScript>();
		sceneController.addPopups(new string[]{"BS2BallsBg","S28BoxBg1","CanonBg","TattooZoomed","DoorZoomed"});
	}

	void OnMouseDown(){
		if(!sceneController.isPopupSet() && !s28BgScript.getmirrorSet()){
			sceneController.changeBackButtonPos(-2.1f, 0);
			sceneController.showPopup("S28BoxBg1");
		}
	}
}
