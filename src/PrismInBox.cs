/*
 * Picks up the prism from the box: Start hides this object and PrismZoomed, and a click hides this
 * object, shows PrismZoomed and adds the PrismInv object, held in keyInv, to the inventory with
 * that view.
 */
using UnityEngine;

public class PrismInBox : MonoBehaviour {
	
	SceneController sceneController;
	SpriteResolver spriteResolver;
	
	
	GameObject prismZoomed;
	
	GameObject keyInv;
	
	
	InventoryScript invScript;
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		
		invScript = sceneController.getInventoryScript ();
		
		prismZoomed = sceneController.getGameObject ("PrismZoomed");
		
		keyInv = sceneController.getGameObject ("PrismInv");
		
		prismZoomed.SetActive (false);
		this.gameObject.SetActive (false);
	}
	
	void OnMouseDown()
	{
		this.gameObject.SetActive (false);
		prismZoomed.SetActive (true);
		invScript.AddToInventory (keyInv, prismZoomed);
	}
}
