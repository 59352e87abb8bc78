/*
 * Gives the key to the inventory on its first click. Start hides this object and the zoomed key,
 * so something else must show it.
 */
using UnityEngine;

public class S8KeyScript : MonoBehaviour
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;

	private GameObject key;
	private GameObject keyInv;

	private InventoryScript invScript;
	private bool brickdn;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver ();

		invScript = sceneController.getInventoryScript();
		key = sceneController.getGameObject ("S8KeyZoomed");
		keyInv = sceneController.getGameObject ("S8KeyInv");

		key.SetActive (false);
		this.gameObject.SetActive (false);
	}

	void OnMouseDown(){
		// brickdn makes later clicks do nothing, so the key is added only once.
		if (!brickdn) {
			brickdn = true;
			key.SetActive (true);
			invScript.AddToInventory (keyInv ,key);
		}
	}
}
