using UnityEngine;

/// <summary>
/// Green gem script.
/// </summary>
public class GreenGemScript : MonoBehaviour
{
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject key;
	GameObject keyInv;
	InventoryScript invScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		key = sceneController.getGameObject ("GreenGemZoomed");
		keyInv = sceneController.getGameObject ("GreenGemInv");
		// The zoomed gem stays hidden until it is picked up.
		key.SetActive (false);
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// Unlike the Scene23 pickups, this does not check for an open popup.
		gameObject.SetActive (false);
		key.SetActive (true);
		invScript.AddToInventory (keyInv, key);
	}
}
