/*
 * Picks up the stone. Start registers the stone, first paper hint and knife objects with the
 * inventory and hides S25StoneZoomed. A click while no popup is open hides this object, shows the
 * zoomed view and adds S25StoneInv to the inventory with it.
 */
using UnityEngine;

public class StoneScript : MonoBehaviour {
	
	SceneController sceneController;
	SpriteResolver spriteResolver;


	GameObject s25StoneZoomed;

	GameObject keyInv;
	GameObject paperHintInv1;
	GameObject paperHintInv2;
	GameObject knifeInv;


	InventoryScript invScript;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		
		invScript = sceneController.getInventoryScript ();

		s25StoneZoomed = sceneController.getGameObject ("S25StoneZoomed");

		keyInv = sceneController.getGameObject ("S25StoneInv");
		paperHintInv1 = sceneController.getGameObject ("S25PaperHintInv1");
		knifeInv = sceneController.getGameObject ("S25KnifeInv");

		invScript.addInvObject (keyInv);
		invScript.addInvObject(paperHintInv1);
		invScript.addInvObject(knifeInv);

		s25StoneZoomed.SetActive (false);
	}

	void OnMouseDown()
	{
		if (!sceneController.isPopupSet ()) {
			this.gameObject.SetActive (false);
			s25StoneZoomed.SetActive (true);
			invScript.AddToInventory (keyInv, s25StoneZoomed);
		}
	}
}
