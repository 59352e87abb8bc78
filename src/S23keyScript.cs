/*
 * Lets the box key be collected. Start registers S23keyTOInv, which S23DoorClosed checks for,
 * hides the zoomed key and deactivates the key itself. The key must therefore be activated
 * elsewhere before it can be clicked.
 */
using UnityEngine;

/// <summary>
/// S23key script.
/// </summary>
public class S23keyScript : MonoBehaviour
{
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject s23keyZoomed;
	GameObject keyInv;
	InventoryScript invScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		s23keyZoomed = sceneController.getGameObject ("S23keyZoomed");
		keyInv = sceneController.getGameObject ("S23keyTOInv");
		invScript.addInvObject (keyInv);
		s23keyZoomed.SetActive (false);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// A pickup is ignored while any popup is open.
		if (!sceneController.isPopupSet ()) {
			gameObject.SetActive (false);
			s23keyZoomed.SetActive (true);
			invScript.AddToInventory (keyInv, s23keyZoomed);
		}
	}
}
