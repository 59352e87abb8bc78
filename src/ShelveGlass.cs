/*
 * Breaks the shelf glass with the stone. The Knife object's BoxCollider2D starts disabled.
 * Clicking this glass while S25StoneInv is selected replaces it with ShelveGlass02, enables that
 * collider, uses up the stone and plays the break sound.
 */
using UnityEngine;

public class ShelveGlass : MonoBehaviour {


	SceneController sceneController;
	
	InventoryScript invScript;

	GameObject shelveGlass2;

	BoxCollider2D knifeCol;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		invScript = sceneController.getInventoryScript ();

		shelveGlass2 = sceneController.getGameObject ("ShelveGlass02");
		knifeCol = sceneController.getGameObject ("Knife").GetComponent<BoxCollider2D> ();

		shelveGlass2.SetActive (false);
		knifeCol.enabled = false;
	}

	void OnMouseDown()
	{
		if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S25StoneInv") {
			this.gameObject.SetActive(false);
			shelveGlass2.SetActive(true);
			knifeCol.enabled = true;

			invScript.RemoveFromInventory (invScript.GetSelectedInv());
			GameController.controller.playSound("GlassBreakSword");
		}
	}
}
