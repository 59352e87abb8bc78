/*
 * Picks up the second monkey. A click while no popup is open shows the zoomed monkey at this spot,
 * adds it to the inventory as MonkeyInv2 and hides the scene monkey. MonkeyInv2 is one of the
 * names MonkeyLevelDoorManager accepts at the door.
 */
using UnityEngine;

public class Monkey02 : MonoBehaviour {
    private SceneController sceneController;
    private GameObject monkeyZoomed;
    private GameObject monkeyInv;
    private InventoryScript invScript;
    private MonkeyLevelManager monkeyLevelManager;
	// Use this for initialization
	void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        monkeyZoomed = sceneController.getGameObject("monkeyZoomedInScene2");
        monkeyInv = sceneController.getGameObject("MonkeyInv2");
        monkeyLevelManager = sceneController.getGameObject("MonkeyLevelManager").GetComponent<MonkeyLevelManager>();
        invScript.addInvObject(monkeyInv);
        monkeyZoomed.SetActive(false);
        // Starts hidden, so this monkey cannot be picked up until something reactivates this
        // object.
        gameObject.SetActive(false);

	}

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            monkeyZoomed.transform.position = transform.position;
            monkeyZoomed.SetActive(true);
            monkeyLevelManager.BlockAllPopups();
            invScript.AddToInventory(monkeyInv, monkeyZoomed);
            gameObject.SetActive(false);
        }
    }
}
