/*
 * Lets a gem be dragged vertically within a clamped band. On release it reports the overall swipe
 * direction to GemBoxScript, which snaps the gem and checks the puzzle.
 */
using UnityEngine;

public class GemMoveScript : MonoBehaviour {

	private SceneController sceneController;	
	private SpriteResolver spriteResolver;
	private Vector2 initPos;
	private Vector2 finalPos;
	private Vector2 startPos;
	private GemBoxScript gemBoxScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();	
		gemBoxScript= sceneController.getGameObject("S28BoxBg1").GetComponent<GemBoxScript>();		
		spriteResolver= sceneController.getSpriteResolver();
	}

	void OnMouseDown(){
		// startPos keeps the press point for the release test, while initPos advances every frame.
		initPos= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		startPos=initPos;
		finalPos=initPos;
		GameController.controller.playSound("PieceChange");
	}

	void OnMouseDrag(){
		finalPos= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 dragDiference= finalPos-initPos;
		// Only this frame's delta is added, and the result is held between convertHeight(-0.76)
		// and convertHeight(-0.24). The x position never changes.
		dragDiference.y=Mathf.Clamp(gameObject.transform.position.y+dragDiference.y,spriteResolver.convertHeight(-0.76f),spriteResolver.convertHeight(-0.24f));
		Vector2 movPos=new Vector2(gameObject.transform.position.x,dragDiference.y);

		gameObject.transform.position=movPos;
		initPos=finalPos;

	}

	void OnMouseUp(){
		Vector2 dragDiference= finalPos-startPos;
		string swipeDirection="down";
		// A net drag of exactly zero counts as down.
		if(dragDiference.y>0){
			swipeDirection="up";
		}
		print("swipeDirection: "+ swipeDirection);
		gemBoxScript.checkGem( gameObject, swipeDirection);
	}
}
