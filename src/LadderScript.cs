/*
 * Places the wooden rod on the ladder. With no popup open and WoodenrodeInv selected, a click
 * hides this object, spends the rod, and shows the placed rod and the small eye box, both hidden
 * at start.
 */
using UnityEngine;

public class LadderScript : MonoBehaviour
{

	SceneController sceneController;
	InventoryScript invScript;

	GameObject woodenrode1;
	GameObject smllEyeBox;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();
		woodenrode1 = sceneController.getGameObject ("Woodenrode");
		smllEyeBox = sceneController.getGameObject ("smallEyeBox");
		woodenrode1.SetActive (false);
		smllEyeBox.SetActive (false);
	}

	void OnMouseDown ()
	{

		if (!sceneController.isPopupSet ()) {
			
			if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "WoodenrodeInv") {

				gameObject.SetActive (false);
				invScript.RemoveFromInventory (invScript.GetSelectedInv ());
				woodenrode1.SetActive (true);
				smllEyeBox.SetActive (true);

			}

						
		}
	}
}
