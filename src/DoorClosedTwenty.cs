/*
 * Clicking the closed door while the key item is selected and no popup is open uses up the key. It
 * also marks the level complete through SceneController and swaps the closed door for the open
 * one.
 */
using UnityEngine;

public class DoorClosedTwenty : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;
    private GameObject doorOpened;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        doorOpened = sceneController.getGameObject("DoorOpend");
    }

    private void OnMouseDown()
    {
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S20keyInv" && !sceneController.isPopupSet()){
            invScript.RemoveFromInventory(invScript.GetSelectedInv());
            sceneController.setLevelComplete();
            doorOpened.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
