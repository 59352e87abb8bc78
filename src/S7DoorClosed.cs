/*
 * Opens the door when it is clicked with the item named LockToInv selected and no popup showing.
 * The item is removed and the lock is shown on the door; one second later, the closed door and
 * lock are hidden, the level is marked complete and the open door appears.
 */
using UnityEngine;
using System.Collections;

public class S7DoorClosed : MonoBehaviour
{
	private SceneController sceneController;
	private InventoryScript invScript;

	private GameObject lockToDoor;
	private GameObject doorOpened;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();

		lockToDoor = sceneController.getGameObject ("LockToDoor");
		doorOpened = sceneController.getGameObject ("DoorOpened");

		lockToDoor.SetActive (false);
		doorOpened.SetActive (false);
	}

	void OnMouseDown(){
		if (!sceneController.isPopupSet ()) {
			if(invScript.GetSelectedInv() != null){
				if(invScript.GetSelectedInv().name == "LockToInv"){
					invScript.RemoveFromInventory(invScript.GetSelectedInv());

					lockToDoor.SetActive(true);
					StartCoroutine(openDoor());
				}
			}
		}
	}

	IEnumerator openDoor(){
		yield return new WaitForSeconds (1);
		this.gameObject.SetActive (false);
		lockToDoor.SetActive (false);
		sceneController.setLevelComplete ();
		doorOpened.SetActive (true);
	}
}
