/*
 * Opens the TattooZoomed popup on click unless a popup is already open or the mirror is out, then
 * calls changeBackButtonPos(-2.1, 0).
 */
using UnityEngine;

public class smallTatooArea : MonoBehaviour {

	private SceneController sceneController;	
	private S28BgScript s28BgScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		s28BgScript = sceneController.getGameObject("Bg").GetComponent<S28BgScript>();
	}

	void OnMouseDown(){
		if(!sceneController.isPopupSet()  && !s28BgScript.getmirrorSet()){
			sceneController.showPopup("TattooZoomed");
			sceneController.changeBackButtonPos(-2.1f, 0f);
		}
	}
}
