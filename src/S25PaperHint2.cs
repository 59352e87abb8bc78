/*
 * Picks up the second paper hint. Start hides both this object and S25PaperHintZoomed2. A click
 * hides this object, shows the zoomed view and adds S25PaperHintInv2 to the inventory with it,
 * without checking for an open popup.
 */
using UnityEngine;

public class S25PaperHint2 : MonoBehaviour {

	SceneController sceneController;
	SpriteResolver spriteResolver;
	

	GameObject s25PaperHintZoomed2;

	GameObject keyInv;


	InventoryScript invScript;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		
		invScript = sceneController.getInventoryScript ();

		s25PaperHintZoomed2 = sceneController.getGameObject ("S25PaperHintZoomed2");

		keyInv = sceneController.getGameObject ("S25PaperHintInv2");

		s25PaperHintZoomed2.SetActive (false);
		this.gameObject.SetActive (false);
	}

	void OnMouseDown()
	{
		this.gameObject.SetActive (false);
		s25PaperHintZoomed2.SetActive (true);
		invScript.AddToInventory (keyInv, s25PaperHintZoomed2);
	}
}
