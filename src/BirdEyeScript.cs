/*
 * Lets the bird sculpture take the eye item. With no popup open and the item named EyeToInv
 * selected, a click hides this object and spends the eye. It then shows the eye, swaps the closed
 * lip for the opened one, reveals the coin and plays the gem sound.
 */
using UnityEngine;

public class BirdEyeScript : MonoBehaviour
{

	SceneController sceneController;
	InventoryScript invScript;
	GameObject eye;
	GameObject birdLip02;
	GameObject coinInBird;
	GameObject birdLip01;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();

		eye = sceneController.getGameObject ("eye");
		birdLip01 = sceneController.getGameObject ("BirdLip01");
		birdLip02 = sceneController.getGameObject ("BirdLipOpened");
		coinInBird = sceneController.getGameObject ("CoinInBird");

		// The eye and opened lip start hidden. coinInBird is not hidden here; it only gets
		// switched on when the eye is placed.
		eye.SetActive (false);
		birdLip02.SetActive (false);

	}


	void OnMouseDown ()
	{

		if (!sceneController.isPopupSet () && invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "EyeToInv") {

			gameObject.SetActive (false);
			invScript.RemoveFromInventory (invScript.GetSelectedInv ());

			eye.SetActive (true);
			birdLip01.SetActive (false);
			birdLip02.SetActive (true);

			coinInBird.SetActive (true);
			GameController.controller.playSound ("SculptureGemFound");

		}

	}

}
