/*
 * Hands out the coin found in the bird. Start registers CoinInv with the inventory, then hides the
 * zoomed coin and this object until other code turns it on. A click with no popup open swaps it
 * for the zoomed coin and adds CoinInv.
 */
using UnityEngine;

public class CoinInBirdScript : MonoBehaviour
{

	SceneController sceneController;
	GameObject coinZoomed;
	GameObject coinInv;
	InventoryScript invScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();
		coinZoomed = sceneController.getGameObject ("CoinZoomed");
		coinInv = sceneController.getGameObject ("CoinInv");
		invScript.addInvObject (coinInv);
		print (coinZoomed);
		coinZoomed.SetActive (false);
		gameObject.SetActive (false);
	}

	void OnMouseDown ()
	{
		if (!sceneController.isPopupSet ()) {
			gameObject.SetActive (false);
			coinZoomed.SetActive (true);
			invScript.AddToInventory (coinInv, coinZoomed);
		}
	}
}
