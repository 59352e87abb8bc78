/*
 * Shows a numbered gem in a scene. When clicked outside a popup, it swaps to the zoomed sprite for
 * its colour and hands itself to the scene controller. Start takes the gem number from the end of
 * the object's name, picks that gem's sprite from the controller's shared set, and finds the
 * colour sprite by name in the same set.
 */
using UnityEngine;
using System;

public class GemCollectScript : MonoBehaviour {
	SceneController sceneController;
	InventoryScript invScript;
	Sprite[] gemSprites;
	Sprite gemZoomSprite;

	string gemZoomName;
	/// <summary>
	/// Each gem number from 1 to 32 sits in exactly one of these four lists, and the checks below
	/// set gemZoomName from it.
	/// </summary>
	int[] greenArr = new int[] {1, 8, 9, 12, 18, 25, 26, 28, 30};
	int[] pinkArr = new int[] {2, 5, 6, 17, 19, 23, 24, 27};
	int[] purpleArr = new int[] {3, 4, 10, 13, 22, 31, 32};
	int[] blueArr = new int[] {7, 11, 14, 15, 16, 20, 21, 29};

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
		gemSprites = GameController.controller.getGemSprites();
		
		int numVr = Int32.Parse(name.Substring(name.Length - 1));

		// Names longer than six characters carry a two-digit number; for example, a
		// seven-character name ending in "12" gives 12. Shorter names use only the last digit.
		if(name.Length > 6) {
			numVr = Int32.Parse(name.Substring(name.Length - 2));
		}

		gameObject.GetComponent<SpriteRenderer>().sprite = gemSprites[numVr - 1];

		if(Array.IndexOf(greenArr, numVr) > -1) {
			gemZoomName = "GemGreen";
		} 

		if(Array.IndexOf(pinkArr, numVr) > -1) {
			gemZoomName = "GemPink";
		} 

		if(Array.IndexOf(purpleArr, numVr) > -1) {
			gemZoomName = "GemPurple";
		} 

		if(Array.IndexOf(blueArr, numVr) > -1) {
			gemZoomName = "GemBlue";
		} 

		for(int i = 0; i < gemSprites.Length; i++) {
			if(gemSprites[i].name == gemZoomName) {
				gemZoomSprite = gemSprites[i];
			}
		}
	}
	
	void OnMouseDown () {
		if(!sceneController.isPopupSet()) {
			gameObject.GetComponent<SpriteRenderer>().sprite = gemZoomSprite;
			sceneController.AddGem(gameObject);
		}
	}
}
