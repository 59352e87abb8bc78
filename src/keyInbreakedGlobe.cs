/*
 * Hands out the key found in the broken globe, the item named S17KeyInv that WoodenPlankArea
 * checks for. Start registers it and hides the zoomed key and this object. A click with no popup
 * open swaps this object for the zoomed key and adds the item.
 */
using UnityEngine;

public class keyInbreakedGlobe : MonoBehaviour
{
	SceneController sceneController;
	SpriteResolver spriteResolver;

	GameObject key;
	GameObject keyInv;
	InventoryScript invScript;

	void Start ()
	{
		sceneController = Camera.main.GetComponent <SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		key = sceneController.getGameObject ("S17KeyZoomed");
		keyInv = sceneController.getGameObject ("S17KeyInv");
		invScript.addInvObject (keyInv);
		key.SetActive (false);

		gameObject.SetActive (false);
	}

	void OnMouseDown ()
	{
		if (!sceneController.isPopupSet ()) {
			
			gameObject.SetActive (false);
			key.SetActive (true);
			invScript.AddToInventory (keyInv, key);
		}
	}
}
