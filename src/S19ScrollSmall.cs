/*
 * Hides the big scroll at start and hands its inventory object to the inventory. Clicking this
 * small scroll hides it, shows the big one, and adds the scroll to the inventory.
 */
using UnityEngine;

public class S19ScrollSmall : MonoBehaviour
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject key;
	private GameObject keyInv;
	private InventoryScript invScript;
	// Use this for initialization
	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		invScript = sceneController.getInventoryScript();
		key = sceneController.getGameObject("ScrollBig");
		keyInv = sceneController.getGameObject("Scroll1Inventory");
		invScript.addInvObject(keyInv);
		key.SetActive (false);
	}

	void OnMouseDown() {
		gameObject.SetActive (false);
		key.SetActive (true);
		invScript.AddToInventory (keyInv, key);
	}
}
