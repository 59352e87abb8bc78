/*
 * Opens the door with the key: a tap while "S1KeyInv" is the selected inventory item hides the
 * closed door, shows the opened one, takes the key out of the inventory and marks the level
 * complete.
 */
using UnityEngine;

public class DoorClosedScript : MonoBehaviour {
	private SceneController sceneController;
	private InventoryScript invScript;
	private GameObject doorOpened;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
		doorOpened = sceneController.getGameObject("DoorOpened");
		doorOpened.SetActive(false);

		GameController.controller.resetAdDisable(true);
		GameController.controller.showAds(false);
	}

	void OnMouseDown () {
		// The null check runs first, so a tap with nothing selected does nothing.
		if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv().name == "S1KeyInv") {
			gameObject.SetActive(false);
			doorOpened.SetActive(true);
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			sceneController.setLevelComplete();
		}
	}
}
