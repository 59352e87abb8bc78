/*
 * Picks up the knife. Start hides S25KnifeZoomed. A click hides this object, shows the zoomed view
 * and adds S25KnifeInv to the inventory with that view. No popup check is made here.
 */
using UnityEngine;

public class ShelfKnife : MonoBehaviour {
	
	SceneController sceneController;
	SpriteResolver spriteResolver;
	
	
	GameObject s25KnifeZoomed;
	
	GameObject keyInv;
	
	
	InventoryScript invScript;
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		
		invScript = sceneController.getInventoryScript ();
		
		s25KnifeZoomed = sceneController.getGameObject ("S25KnifeZoomed");
		
		keyInv = sceneController.getGameObject ("S25KnifeInv");
		
		s25KnifeZoomed.SetActive (false);
	}
	
	void OnMouseDown()
	{
		this.gameObject.SetActive (false);
		s25KnifeZoomed.SetActive (true);
		invScript.AddToInventory (keyInv, s25KnifeZoomed);
	}
}
