/*
 * Unlocks the door when it is clicked while the inventory key is selected, consuming the key and
 * completing the level.
 */
using UnityEngine;

public class S18DoorLock : MonoBehaviour {
	private SceneController sceneController;
	private InventoryScript invScript; 
	private GameObject doorOpenedZoomed;
	private GameObject doorOpened;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
		doorOpenedZoomed = sceneController.getGameObject("DoorOpenedZoomed");
		doorOpened = sceneController.getGameObject ("DoorOpened");
		// The zoomed open view stays hidden until the lock is opened.
		doorOpenedZoomed.SetActive(false);
		}

	void OnMouseDown(){
		// Only the item named S18keyToInv, which S18KeyScript adds to the inventory, opens the
		// lock.
		if (invScript.GetSelectedInv() != null					//use a key to unlock
			&& invScript.GetSelectedInv().name == "S18keyToInv") 
		{
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			gameObject.SetActive (false);
			sceneController.setLevelComplete ();
			doorOpened.SetActive(true);
			doorOpenedZoomed.SetActive(true);
			}
		}
}
