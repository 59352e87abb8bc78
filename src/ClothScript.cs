/*
 * Lets the player pick up the cloth. At start it registers the cloth inventory item and hides the
 * zoomed view. A click swaps this object for the zoomed view and adds the item to the inventory.
 */
using UnityEngine;

/// <summary>
/// Script to Handle S-22 Cloth
/// Only for Scene -22
/// </summary>
public class ClothScript : MonoBehaviour
{

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject clothZoomed, keyInv;
	private InventoryScript invScript;

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();

		clothZoomed = sceneController.getGameObject ("ClothZoomed");
		keyInv = sceneController.getGameObject ("ClothToInv");
		invScript.addInvObject (keyInv);
		clothZoomed.SetActive(false);
	}

	void OnMouseDown()
	{
		// The click does nothing while a popup is open.
		if(!sceneController.isPopupSet())
		{
		this.gameObject.SetActive (false);
		clothZoomed.SetActive (true);
		invScript.AddToInventory (keyInv, clothZoomed);
		}
	}
}
