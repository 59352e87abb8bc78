/*
 * Registers BirdInv1 with the inventory and hides BirdZoomed1. Clicking the bird while no popup is
 * open hides it, shows the zoomed bird and adds BirdInv1, the item BirdOnBox1 accepts.
 */
using UnityEngine;

public class birdInScene1 : MonoBehaviour {

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject birdZoomed1;
	private GameObject keyInv;
	private InventoryScript invScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();		
		spriteResolver= sceneController.getSpriteResolver();
		invScript= sceneController.getInventoryScript();
		birdZoomed1= sceneController.getGameObject("BirdZoomed1");
		keyInv= sceneController.getGameObject("BirdInv1");
		invScript.addInvObject(keyInv);	
		birdZoomed1.SetActive(false);
	}

	void OnMouseDown(){
		if(!sceneController.isPopupSet()){
			gameObject.SetActive(false);
			birdZoomed1.SetActive(true);
			invScript.AddToInventory(keyInv, birdZoomed1);
		}
	}
}
