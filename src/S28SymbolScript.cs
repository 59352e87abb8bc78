/*
 * Picks up the symbol: a click hides this object, shows SymbolZoomed and adds it to the inventory
 * as SymbolInv, the item CanonSymbolScript accepts.
 */
using UnityEngine;

public class S28SymbolScript : MonoBehaviour {

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject key;
	private GameObject keyInv;
	private InventoryScript invScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();		
		spriteResolver= sceneController.getSpriteResolver();
		invScript= sceneController.getInventoryScript();
		key= sceneController.getGameObject("SymbolZoomed");
		keyInv= sceneController.getGameObject("SymbolInv");
		key.SetActive(false);
		// While inactive it receives no clicks, until another script activates it.
		gameObject.SetActive(false);
	}

	void OnMouseDown(){
		gameObject.SetActive(false);
		key.SetActive(true);
		invScript.AddToInventory(keyInv, key);
	}
}
