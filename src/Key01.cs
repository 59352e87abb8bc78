/*
 * Sets up a key pickup. At start it registers the key's inventory object, hides the zoomed key,
 * starts the "Fire" music and hides itself. Once the object is active again, a tap hides it, shows
 * the zoomed key and adds the key to the inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class Key01 : MonoBehaviour {

	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject key,keyInv;
	private InventoryScript invScript;
	public Text rsltTxt;
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		invScript = sceneController.getInventoryScript();

		key = sceneController.getGameObject("S1KeyZoomed");
		keyInv = sceneController.getGameObject("S1KeyInv");
		invScript.addInvObject(keyInv);
		key.SetActive(false);

		GameController.controller.playMusic ("Fire");

		gameObject.SetActive (false);
	}

	void OnMouseDown () {
		gameObject.SetActive (false);
		key.SetActive(true);
		invScript.AddToInventory (keyInv, key);
	}
	
}
