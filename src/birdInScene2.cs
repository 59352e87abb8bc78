/*
 * Works like the first bird pickup but with BirdZoomed22 and BirdInv2, the item BirdOnBox2
 * accepts. Its Start also registers the ball, mirror and symbol items with the inventory.
 */
using UnityEngine;

public class birdInScene2 : MonoBehaviour {

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject birdZoomed2;
	private GameObject keyInv;
	private GameObject mirrorInv;
	private GameObject symbolInv;
	private GameObject ballInv;
	private InventoryScript invScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();		
		spriteResolver= sceneController.getSpriteResolver();
		invScript= sceneController.getInventoryScript();
		birdZoomed2= sceneController.getGameObject("BirdZoomed22");
		keyInv= sceneController.getGameObject("BirdInv2");
		mirrorInv= sceneController.getGameObject("MirrorInv");
		symbolInv= sceneController.getGameObject("SymbolInv");
		ballInv= sceneController.getGameObject("BallInv");
		// MirrorInv is the item S28BgScript watches for, and SymbolInv is the item
		// CanonSymbolScript accepts.
		invScript.addInvObject(ballInv);
		invScript.addInvObject(mirrorInv);
		invScript.addInvObject(symbolInv);	
		invScript.addInvObject(keyInv);	
		birdZoomed2.SetActive(false);
	}

	void OnMouseDown(){
		if(!sceneController.isPopupSet()){
			gameObject.SetActive(false);
			birdZoomed2.SetActive(true);
			invScript.AddToInventory(keyInv, birdZoomed2);
		}
	}
}
