/*
 * On start, registers the S8KeyInv inventory item, hides the open door and starts the Fire music.
 * Clicking with no popup showing and S8KeyInv selected removes the key, completes the level and
 * swaps the closed door for the open one at once.
 */
using UnityEngine;

public class S8DoorClosed : MonoBehaviour
{
	private SceneController sceneController;
	private InventoryScript invScript;
	private GameObject doorOpened;

	private GameObject keyInv;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();

		doorOpened = sceneController.getGameObject ("DoorOpened");
		keyInv = sceneController.getGameObject ("S8KeyInv");

		invScript.addInvObject (keyInv);

		doorOpened.SetActive (false);

		GameController.controller.playMusic ("Fire");
	}
	
	void OnMouseDown ()
	{
		if (!sceneController.isPopupSet ()) {
			if(invScript.GetSelectedInv() != null){
				if(invScript.GetSelectedInv().name == "S8KeyInv"){
					invScript.RemoveFromInventory(invScript.GetSelectedInv());

					sceneController.setLevelComplete ();
					doorOpened.SetActive (true);
					this.gameObject.SetActive (false);
				}
			}
		}
	}
}
