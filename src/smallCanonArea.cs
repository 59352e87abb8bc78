/*
 * Opens the CanonBg popup on click unless a popup is open or the mirror is out, first calling
 * changeBackButtonPos(-2.1, 0.6).
 */
using UnityEngine;

public class smallCanonArea : MonoBehaviour {

	private SceneController sceneController;	
	private S28BgScript s28BgScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		s28BgScript = sceneController.getGameObject("Bg").GetComponent<S28BgScript>();
	}

	void OnMouseDown(){
		if(!sceneController.isPopupSet()  && !s28BgScript.getmirrorSet()){
			sceneController.changeBackButtonPos(-2.1f, 0.6f);
			sceneController.showPopup("CanonBg");
		}
	}
}
