/*
 * Makes the paper hint collectable. Start registers PaperHintToInv and hides the zoomed view. A
 * click while no popup is open hides the paper, shows the zoomed copy and adds it to the
 * inventory.
 */
using UnityEngine;

/// <summary>
/// S23 paper scripts.
/// </summary>
public class PaperScript : MonoBehaviour
{
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject paperHintZoomed;
	GameObject keyInv;
	InventoryScript invScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		paperHintZoomed = sceneController.getGameObject ("PaperHintZoomed");
		keyInv = sceneController.getGameObject ("PaperHintToInv");
		invScript.addInvObject (keyInv);
		paperHintZoomed.SetActive (false);
	}

	void OnMouseDown ()
	{
		if (!sceneController.isPopupSet ()) {
			gameObject.SetActive (false);
			paperHintZoomed.SetActive (true);
			invScript.AddToInventory (keyInv, paperHintZoomed);
		}
	}
}
