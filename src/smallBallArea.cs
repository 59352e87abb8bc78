/*
 * Opens the BS2BallsBg popup on click when no popup is open and the mirror is not out. It also
 * holds the ball pattern that GemBoxScript compares against.
 */
using UnityEngine;

public class smallBallArea : MonoBehaviour {

	private SceneController sceneController;	
	private int[] ballDirArr=new int[]{-1,-1,-1,-1,-1,-1,-1,-1};
	private S28BgScript s28BgScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();	
		s28BgScript = sceneController.getGameObject("Bg").GetComponent<S28BgScript>();
	}

	void OnMouseDown(){
		if(!sceneController.isPopupSet() && !s28BgScript.getmirrorSet()){
			sceneController.showPopup("BS2BallsBg");
			sceneController.changeBackButtonPos(-2.1f, 0);
		}
	}

	public void setballDirArr(int[] ballDir){
		// Stores the caller's array itself, and getballDirArr hands back that same array.
		ballDirArr=ballDir;
	}

	public int[] getballDirArr(){
		return ballDirArr;
	}
}
