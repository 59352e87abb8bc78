/*
 * Clicking this area with the Rode01 item selected shows the RodeToOpene object, removes the rod
 * from the inventory and hides the area itself.
 */
using UnityEngine;

public class RodeAreaScript : MonoBehaviour {

    private SceneController sceneController;
    private GameObject rodeToOpene;
    private InventoryScript invScript;

    // Use this for initialization
    void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController> ();
        invScript = sceneController.getInventoryScript ();
        rodeToOpene = sceneController.getGameObject ("RodeToOpene");
    }

    void OnMouseDown ()
    {
        print("RodeAreaScript: "+invScript.GetSelectedInv());
        // The null check comes first because nothing may be selected.
        if (invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "Rode01") {
            rodeToOpene.SetActive(true);
            invScript.RemoveFromInventory (invScript.GetSelectedInv());
            gameObject.SetActive (false);
        }
    }	
}
