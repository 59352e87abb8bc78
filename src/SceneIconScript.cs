/*
 * Sets up the icon pickup: IconInventory and GemYellowInv are registered as inventory objects and
 * IconZoomed is hidden. Clicking this object while no popup is open hides it, shows IconZoomed,
 * and adds IconInventory to the inventory, the item S30PuzzleScript later consumes.
 */
using UnityEngine;

public class SceneIconScript : MonoBehaviour
{

		private SceneController sceneController;
		private SpriteResolver spriteResolver;

		private GameObject key;

		private GameObject keyInv;
		private GameObject gemYellowInv;

		private InventoryScript invScript;

		// Use this for initialization
		void Start ()
		{
				sceneController = Camera.main.GetComponent<SceneController> ();
				spriteResolver = sceneController.getSpriteResolver ();
				invScript = sceneController.getInventoryScript ();

				key = sceneController.getGameObject ("IconZoomed");
				keyInv = sceneController.getGameObject ("IconInventory");
				gemYellowInv = sceneController.getGameObject ("GemYellowInv");

				invScript.addInvObject (keyInv);
				invScript.addInvObject (gemYellowInv);

				key.SetActive (false);
				

		}

		void OnMouseDown ()
		{
				if (!sceneController.isPopupSet ()) {
						gameObject.SetActive (false);
						key.SetActive (true);
						invScript.AddToInventory (keyInv, key);
				}
		}

}
