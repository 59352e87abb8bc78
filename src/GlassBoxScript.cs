/*
 * Breaks the glass box with the hammer. With no popup open and the item named HammerToInv
 * selected, a click spends the hammer, shows the opened box and plays the glass sound.
 */
using UnityEngine;

public class GlassBoxScript : MonoBehaviour
{

	SceneController sceneController;
	InventoryScript invScript;

	GameObject glassBox02;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();
		glassBox02 = sceneController.getGameObject ("GlassBoxOpened");
		glassBox02.SetActive (false);
	}

	void OnMouseDown ()
	{
		if (!sceneController.isPopupSet ()) {
			if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "HammerToInv") {

				invScript.RemoveFromInventory (invScript.GetSelectedInv ());
				glassBox02.SetActive (true);
				GameController.controller.playSound ("GlassBreak2");

				// Hiding the closed box last leaves only the opened one visible.
				gameObject.SetActive (false);
			}


		}
	}
}
