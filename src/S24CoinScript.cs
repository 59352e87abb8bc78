using UnityEngine;

/// <summary>
/// S24 coin script.
/// </summary>
public class S24CoinScript : MonoBehaviour
{
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject coinZoomed;
	GameObject keyInv;
	InventoryScript invScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		coinZoomed = sceneController.getGameObject ("CoinZoomed");
		keyInv = sceneController.getGameObject ("CoinInv");
		// The zoomed coin stays hidden until it is picked up.
		coinZoomed.SetActive (false);
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// There is no popup check; the coin is hidden and added to the inventory along with its
		// zoomed view.
		gameObject.SetActive (false);
		coinZoomed.SetActive (true);
		invScript.AddToInventory (keyInv, coinZoomed);
	}
}
