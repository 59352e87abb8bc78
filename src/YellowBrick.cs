/*
 * Lets the yellow brick be collected. Start registers YellowBrickToInv, hides the zoomed brick and
 * deactivates the brick, which stays unclickable until it is activated again.
 */
using UnityEngine;

/// <summary>
/// Yellow brick.
/// </summary>
public class YellowBrick : MonoBehaviour
{
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject yellowBrickZoomed;
	GameObject keyInv;
	InventoryScript invScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		yellowBrickZoomed = sceneController.getGameObject ("YellowBrickZoomed");
		keyInv = sceneController.getGameObject ("YellowBrickToInv");
		invScript.addInvObject (keyInv);
		yellowBrickZoomed.SetActive (false);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// While no popup is open, a click hides the brick, shows its zoomed copy and adds that
		// copy to the inventory.
		if (!sceneController.isPopupSet ()) {
			gameObject.SetActive (false);
			yellowBrickZoomed.SetActive (true);
			invScript.AddToInventory (keyInv, yellowBrickZoomed);
		}
	}
}
