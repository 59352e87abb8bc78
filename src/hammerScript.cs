/*
 * Hands five inventory objects to invScript.addInvObject at start and hides the zoomed hammer.
 * These are the coin, the S18 key, the eye, the wooden rod and the hammer, and the rod's is the
 * one WoodenRodScript later adds. A click picks up the hammer only while no popup is set.
 */
using UnityEngine;

public class hammerScript : MonoBehaviour
{
	private SceneController sceneController;
	private GameObject hammerZoomed;
	private GameObject hammerToInv;
	private GameObject woodenrodeInv;
	private GameObject eyeToInv;
	private GameObject s18keyToInv;
	private GameObject coin1Inv;
	private InventoryScript invScript;
	// Use this for initialization
	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
		hammerZoomed = sceneController.getGameObject("HammerZoomed");
		hammerToInv = sceneController.getGameObject("HammerToInv");
		woodenrodeInv = sceneController.getGameObject("WoodenrodeInv");
		eyeToInv = sceneController.getGameObject("EyeToInv");
		s18keyToInv = sceneController.getGameObject("S18keyToInv");
		coin1Inv = sceneController.getGameObject("Coin1Inv");
		invScript.addInvObject(coin1Inv);
		invScript.addInvObject(s18keyToInv);
		invScript.addInvObject(eyeToInv);
		invScript.addInvObject(woodenrodeInv);
		invScript.addInvObject(hammerToInv);
		hammerZoomed.SetActive(false);
	}

	/// <summary>
	/// While a popup is set, clicks are ignored and the hammer stays in the scene.
	/// </summary>
	void OnMouseDown() {
		if(!sceneController.isPopupSet()){
			gameObject.SetActive(false);
			hammerZoomed.SetActive(true);
			invScript.AddToInventory(hammerToInv, hammerZoomed);
		}
	}
}
