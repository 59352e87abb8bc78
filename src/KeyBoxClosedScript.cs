/*
 * Opens the key box once two coins are placed on it. A click while CoinInv or Coin1Inv is selected
 * spends that coin, shows its slot on the box and adds one to coinVr. On the second coin,
 * openCoinBox hides the closed box, shows the opened box and the S18Key object, and plays the box
 * sound.
 */
using UnityEngine;

public class KeyBoxClosedScript : MonoBehaviour
{
	SceneController sceneController;
	InventoryScript invScript;

	GameObject keyBoxOpened;
	GameObject s18Key;
	GameObject coinOnBox;
	GameObject coinOnBox2;
	/// <summary>
	/// Counts coins placed so far. For example, CoinInv gives 1, then Coin1Inv gives 2, which opens
	/// the box.
	/// </summary>
	int coinVr = 0;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();
		keyBoxOpened = sceneController.getGameObject ("KeyBoxOpened");
		s18Key = sceneController.getGameObject ("S18Key");
		coinOnBox = sceneController.getGameObject ("CoinOnBox");
		coinOnBox2 = sceneController.getGameObject ("CoinOnBox2");
		keyBoxOpened.SetActive (false);
		coinOnBox.SetActive (false);
		coinOnBox2.SetActive (false);
	}

	void OnMouseDown ()
	{


		if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "CoinInv") {
			
			invScript.RemoveFromInventory (invScript.GetSelectedInv ());
		
			coinOnBox.SetActive (true);
			coinVr++;
			GameController.controller.playSound ("ButtonClick");
			if (coinVr == 2) {
				openCoinBox ();
			}
		}
		// This is a separate check, not an else. It reads the selection again after the first
		// branch may already have removed an item.
		if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "Coin1Inv") {
			invScript.RemoveFromInventory (invScript.GetSelectedInv ());
			coinOnBox2.SetActive (true);
			coinVr++;
			GameController.controller.playSound ("ButtonClick");
			if (coinVr == 2) {
				openCoinBox ();
			}
		}
	}

	void openCoinBox ()
	{
		gameObject.SetActive (false);
		keyBoxOpened.SetActive (true);
		s18Key.SetActive (true);
		GameController.controller.playSound ("BoxOpen");
	}
}
