/*
 * Handles picking up the wooden brick. It hides itself at start until other code shows it. A click
 * then hides it, shows the zoomed brick and adds the brick item to the inventory.
 */
using UnityEngine;

/// <summary>
/// Script to Handle S - 22 Wooden Brick
/// Only for Scene -22
/// </summary>
public class WoodenBrick : MonoBehaviour
{

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject woodenBrickZoomed, keyInv;
	private InventoryScript invScript;

	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		woodenBrickZoomed = sceneController.getGameObject ("WoodenBrickZoomed");
		keyInv = sceneController.getGameObject ("WoodenBrick1Inv");

		woodenBrickZoomed.SetActive (false);
		this.gameObject.SetActive(false);
	}

	void OnMouseDown()
	{
		this.gameObject.SetActive(false);
		woodenBrickZoomed.SetActive (true);
		invScript.AddToInventory (keyInv, woodenBrickZoomed);
	}
}
