/*
 * On a click, disables its own collider so the item cannot be added twice. It then adds the
 * "S25PaperHintInv1" item to the inventory, passing this object.
 */
using UnityEngine;

public class S25PaperHint1 : MonoBehaviour {
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject keyInv;
	InventoryScript invScript;
	
	void Start () 
    {
	   sceneController = Camera.main.GetComponent<SceneController>();
	   spriteResolver = sceneController.getSpriteResolver();
	   invScript = sceneController.getInventoryScript();
	   keyInv = sceneController.getGameObject("S25PaperHintInv1");
	}
	
	void OnMouseDown()
    {	
	   this.gameObject.GetComponent<BoxCollider2D>().enabled = false;	   
       invScript.AddToInventory(keyInv,this.gameObject);
	}
}
