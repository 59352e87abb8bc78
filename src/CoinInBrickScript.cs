/*
 * Hands out the coin found in the bricks. It starts hidden along with CoinZoomed1. A click hides
 * it, shows the zoomed coin and adds Coin1Inv to the inventory.
 */
using UnityEngine;

public class CoinInBrickScript : MonoBehaviour
{

	SceneController sceneController;
	GameObject coinZoomed1;
	GameObject coin1Inv;
	InventoryScript invScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();
		coinZoomed1 = sceneController.getGameObject ("CoinZoomed1");
		coin1Inv = sceneController.getGameObject ("Coin1Inv");
		coinZoomed1.SetActive (false);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Unlike the bird coin, this click does not check for an open popup.
	/// </summary>
	void OnMouseDown ()
	{
		gameObject.SetActive (false);
		coinZoomed1.SetActive (true);
		invScript.AddToInventory (coin1Inv, coinZoomed1);
	}
}
