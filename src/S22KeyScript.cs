/*
 * Handles picking up the key. The key hides itself at start until other code shows it. A click
 * then hides it, shows the zoomed view and adds the key item to the inventory.
 */
using UnityEngine;

/// <summary>
/// Script to Handle S-22 Key
/// Only for Scene -22
/// </summary>
public class S22KeyScript : MonoBehaviour
{

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject s22KeyZoomed, keyInv;
	private InventoryScript invScript;

	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();

		s22KeyZoomed = sceneController.getGameObject ("S22KeyZoomed");
	      keyInv = sceneController.getGameObject ("S22keyInv");

		s22KeyZoomed.SetActive (false);
		this.gameObject.SetActive(false);
	}

	void OnMouseDown()
	{
		// Unlike the door, this click has no popup or selection check.
		this.gameObject.SetActive(false);
		s22KeyZoomed.SetActive (true);
		invScript.AddToInventory (keyInv, s22KeyZoomed);
	}
}
