/*
 * A closed door that disappears when clicked with the Sword01 item selected, which also removes
 * that item from the inventory.
 */
using UnityEngine;

public class S4DoorClosed : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;
    
    // Use this for initialization
    void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController> ();
        invScript = sceneController.getInventoryScript ();
    }
    
    void OnMouseDown ()
    {
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "Sword01") {
            gameObject.SetActive (false);
            invScript.RemoveFromInventory (invScript.GetSelectedInv());
        }
    }   
}
