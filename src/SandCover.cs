/*
 * Cuts the sand cover with the knife: clicking it while no popup is open and S25KnifeInv is the
 * selected inventory item replaces this cover with SandCover02. It also uses up the knife and
 * reveals S25PaperHint1, which slides down and slightly to the left.
 */
using UnityEngine;

public class SandCover : MonoBehaviour {
	
	SceneController sceneController;
	SpriteResolver spriteResolver;
	
	InventoryScript invScript;

	GameObject sandCover2;
	GameObject s25BoxSmall;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();

		sandCover2 = sceneController.getGameObject ("SandCover02");
		s25BoxSmall = sceneController.getGameObject ("S25PaperHint1");

		sandCover2.SetActive (false);
		s25BoxSmall.SetActive (false);
	}


	void OnMouseDown()
	{
		if (!sceneController.isPopupSet () && invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S25KnifeInv") {
			this.gameObject.SetActive(false);
			sandCover2.SetActive(true);

			showSandFall();

			invScript.RemoveFromInventory (invScript.GetSelectedInv());

			GameController.controller.playSound("KnifeCut");
		}
	}

	void showSandFall()
	{
		s25BoxSmall.SetActive (true);

		// Offsets are converted from scene units, 0.2 left and 1.8 down, and the move runs at
		// speed 1 with an ease-out.
		iTween.MoveTo(s25BoxSmall, iTween.Hash("x", s25BoxSmall.transform.position.x-spriteResolver.convertWidth(0.2f), "y", s25BoxSmall.transform.position.y-spriteResolver.convertHeight(1.8f), "easeType", "easeOutCubic", "speed", 1f));
	}
}
