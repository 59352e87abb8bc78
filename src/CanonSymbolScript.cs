/*
 * Fits the symbol item into the cannon. The symbol sprite and the ball's collider start hidden.
 * Using SymbolInv here shows the symbol, consumes the item and tweens the ball downward, and the
 * ball's collider is enabled only when that tween ends.
 */
using UnityEngine;

public class CanonSymbolScript : MonoBehaviour {

	private SceneController sceneController;
	private InventoryScript invScript;	
	private SpriteResolver spriteResolver;
	private SpriteRenderer symblsprt;
	private GameObject ballFromCanon;
	private BoxCollider2D ballCol;
		
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();	
		invScript= sceneController.getInventoryScript();
	
		spriteResolver= sceneController.getSpriteResolver();
		symblsprt= gameObject.GetComponent<SpriteRenderer>();
		ballFromCanon= sceneController.getGameObject("BallFromCanon");
		ballFromCanon.SetActive(false);
		ballCol= ballFromCanon.GetComponent<BoxCollider2D>();
		symblsprt.enabled=false;
		ballCol.enabled=false;
	}

	void OnMouseDown(){
		if(invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name== "SymbolInv" ){
			symblsprt.enabled=true;
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			ballFromCanon.SetActive(true);
			// The ball drops to 1.2 converted heights below this object's y. iTween then calls
			// ballmovecomplete on this object.
			iTween.MoveTo(ballFromCanon, iTween.Hash("y",gameObject.transform.position.y-spriteResolver.convertHeight(1.2f),"easeType","easeOutCubic", "speed",1.0f,
				"oncomplete","ballmovecomplete", "oncompletetarget",gameObject));
			GameController.controller.playSound("MetalBallDrop");
		}
	}

	public void ballmovecomplete(){
		// The collider stays off until the ball lands, so it cannot be clicked while it is still
		// falling.
		ballCol.enabled=true;
	}
}
