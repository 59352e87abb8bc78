/*
 * When the door is clicked while the selected inventory item is named "KeyInventory", it shows the
 * opened door, removes the key, marks the level complete and hides the closed door. Any other
 * click does nothing.
 */
using UnityEngine;

public class DoorClosedThirtyTwo : MonoBehaviour
{

private SceneController sceneController;
private InventoryScript invScript;

private GameObject doorOpened;

// Use this for initialization
void Start () 
	{
    sceneController = Camera.main.GetComponent<SceneController>();
    invScript = sceneController.getInventoryScript ();

	doorOpened = sceneController.getGameObject ("OpenedDoor");
	doorOpened.SetActive (false);
	}
	
void OnMouseDown()
    {
    if(invScript.GetSelectedInv() && invScript.GetSelectedInv().name == "KeyInventory")
        {
        doorOpened.SetActive (true);
        invScript.RemoveFromInventory (invScript.GetSelectedInv());
        sceneController.setLevelComplete ();
        gameObject.SetActive (false);
        }	
    }
}
