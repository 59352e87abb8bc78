/*
 * Handles the locked wooden plank area. Start registers three plank inventory items and hides the
 * opened state and the three zoomed planks. Once S17KeyInv is used on the area, the lock opens.
 * After that, each click with no popup open hands out one plank, and the third click also hides
 * this area and the plank.
 */
using UnityEngine;

public class WoodenPlankArea : MonoBehaviour
{

	SceneController sceneController;
	InventoryScript invScript;
	GameObject wdnplankLocked;
	GameObject wdnplankOpened;
	GameObject wdnPlankZoomed;
	GameObject wdnPlankZoomed1;
	GameObject wdnPlankZoomed2;
	GameObject key1Inv;
	GameObject key2Inv;
	GameObject plank;
	GameObject keyInv;

	/// <summary>
	/// Becomes true only when the key is used; the plank branch waits on it.
	/// </summary>
	bool lockOpened;

	/// <summary>
	/// Counts planks taken so far, from 0 to 3. Click n shows the nth zoomed plank and adds its
	/// item; for example, plankvr 2 gives WoodenPlank1Inv.
	/// </summary>
	int plankvr;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();

		wdnplankLocked = sceneController.getGameObject ("WoodenplankLocked");
		wdnplankOpened = sceneController.getGameObject ("WoodenplankOpened");
		plank = sceneController.getGameObject ("Plank");

		wdnPlankZoomed = sceneController.getGameObject ("WoodenPlankZoomed");
		wdnPlankZoomed1 = sceneController.getGameObject ("WoodenPlankZoomed1");
		wdnPlankZoomed2 = sceneController.getGameObject ("WoodenPlankZoomed2");

		keyInv = sceneController.getGameObject ("WoodenPlankInv");
		key1Inv = sceneController.getGameObject ("WoodenPlank1Inv");
		key2Inv = sceneController.getGameObject ("WoodenPlank2Inv");
		invScript.addInvObject (keyInv);
		invScript.addInvObject (key1Inv);
		invScript.addInvObject (key2Inv);


		wdnplankOpened.SetActive (false);
		wdnPlankZoomed.SetActive (false);
		wdnPlankZoomed1.SetActive (false);
		wdnPlankZoomed2.SetActive (false);

	}

	void OnMouseDown ()
	{

		if (!sceneController.isPopupSet ()) {

			if (lockOpened && plankvr < 3) {

				plankvr++;
				if (plankvr == 1) {
					wdnPlankZoomed.SetActive (true);
					invScript.AddToInventory (keyInv, wdnPlankZoomed);
				}
				if (plankvr == 2) {
					wdnPlankZoomed1.SetActive (true);
					invScript.AddToInventory (key1Inv, wdnPlankZoomed1);
				}
				if (plankvr == 3) {
					wdnPlankZoomed2.SetActive (true);
					invScript.AddToInventory (key2Inv, wdnPlankZoomed2);

					// After the third plank this area is hidden, so no further clicks arrive.
					gameObject.SetActive (false);
					plank.SetActive (false);
				}

			}

			// The key check comes after the plank branch, so the click that unlocks gives no
			// plank. lockOpened is first read on the next click.
			if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "S17KeyInv") {

				invScript.RemoveFromInventory (invScript.GetSelectedInv ());
				wdnplankLocked.SetActive (false);
				wdnplankOpened.SetActive (true);
				plank.SetActive (true);
				lockOpened = true;

			}
		
		}
	}
}
