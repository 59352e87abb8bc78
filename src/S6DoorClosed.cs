/*
 * Registers KeyToInv with the inventory. When no popup is open and KeyToInv is the selected item,
 * a click uses it up, marks the level complete and replaces the closed door with the open one.
 */
using UnityEngine;

public class S6DoorClosed : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;
    private GameObject doorOpened;   
    private GameObject keyToInv;
    
    // Use this for initialization
    void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController> ();
        invScript = sceneController.getInventoryScript ();
        doorOpened = sceneController.getGameObject ("DoorOpened");
        keyToInv = sceneController.getGameObject ("KeyToInv");
        invScript.addInvObject (keyToInv);
        // The open door stays hidden until the key is used.
        doorOpened.SetActive (false);
    }
    
    void OnMouseDown ()
    {
        // Clicks are ignored while a popup covers the scene.
        if (sceneController.isPopupSet () == false) {
            if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "KeyToInv") {
                invScript.RemoveFromInventory (invScript.GetSelectedInv());					
                sceneController.setLevelComplete ();
                doorOpened.SetActive (true);
                gameObject.SetActive (false);
            }
        }
    }   
}
