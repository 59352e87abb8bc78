/*
 * A hidden key. At start it hides the zoomed key and disables its own collider and object. A tap
 * registers only after both are enabled again; it then hides this object, shows the zoomed key and
 * adds "S10KeyInv" to the inventory.
 */
using UnityEngine;

public class S10KeyScript : MonoBehaviour {
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject key,keyInv;
	private InventoryScript invScript;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		invScript = sceneController.getInventoryScript();

		key = sceneController.getGameObject("keyZoom");
		keyInv = sceneController.getGameObject ("S10KeyInv");
		key.SetActive(false);
		gameObject.GetComponent<BoxCollider2D>().enabled=false;
		gameObject.SetActive (false);
	}

	void OnMouseDown () {
		gameObject.SetActive (false);
		key.SetActive(true);
		invScript.AddToInventory (keyInv, key);
	}
}
