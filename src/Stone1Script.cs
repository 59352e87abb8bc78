/*
 * Registers StoneInv with the inventory, then hides this stone. Once something activates it, a
 * click adds StoneInv to the inventory, passing this object along.
 */
using UnityEngine;

public class Stone1Script : MonoBehaviour {

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject keyInv;
	private InventoryScript invScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();		
		spriteResolver= sceneController.getSpriteResolver();
		invScript= sceneController.getInventoryScript();
		keyInv= sceneController.getGameObject("StoneInv");
		invScript.addInvObject(keyInv);	
		gameObject.SetActive(false);
	}

	void OnMouseDown(){
		invScript.AddToInventory(keyInv, gameObject);
	}
}
