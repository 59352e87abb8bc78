/*
 * Picks up the first monkey. A click while no popup is open shows the zoomed monkey at this spot,
 * adds it to the inventory as MonkeyInv1 and hides the scene monkey. MonkeyInv1 is one of the
 * names MonkeyLevelDoorManager accepts at the door.
 */
using UnityEngine;

public class Monkey01 : MonoBehaviour {

    private SceneController sceneController;
    private GameObject monkeyZoomed;
    private GameObject monkeyInv;
    private InventoryScript invScript;
    private MonkeyLevelManager monkeyLevelManager;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();
        monkeyZoomed = sceneController.getGameObject("monkeyZoomedInScene1");
        monkeyLevelManager = sceneController.getGameObject("MonkeyLevelManager").GetComponent<MonkeyLevelManager>();
        monkeyInv = sceneController.getGameObject("MonkeyInv1");
        invScript.addInvObject(monkeyInv);
        monkeyZoomed.SetActive(false);
	}

    private void OnMouseDown()
    {
        if (!sceneController.isPopupSet())
        {
            monkeyZoomed.transform.position = transform.position;
            monkeyZoomed.SetActive(true);
            // Turns off the ball-puzzle popup collider for about four seconds, using the counter
            // kept in MonkeyLevelManager.
            monkeyLevelManager.BlockAllPopups();
            invScript.AddToInventory(monkeyInv, monkeyZoomed);
            gameObject.SetActive(false);
        }
    }
	
	
}
