/*
 * A sword inside the zoomed box. At start it registers Sword01, hides the zoomed sword, declares
 * BoxZoomed as a popup and moves the back button. A click hides the sword, shows the zoomed sword
 * and puts Sword01 in the inventory.
 */
using UnityEngine;

public class SwordInBox : MonoBehaviour {
    
    private SceneController sceneController;
    private GameObject swordZoomed;
    private GameObject swordInv;
    private GameObject boxZoomed;
    private InventoryScript invScript;
    
    // Use this for initialization
    void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController> ();
        invScript = sceneController.getInventoryScript ();
        swordZoomed = sceneController.getGameObject ("SwordZoomed");
        boxZoomed = sceneController.getGameObject ("BoxZoomed");
        swordInv = sceneController.getGameObject ("Sword01");           
        invScript.addInvObject (swordInv);
        swordZoomed.SetActive (false);
        sceneController.addPopups (new string[]{ "BoxZoomed" });
        sceneController.changeBackButtonPos(-2.1f,0.8f);
    }
    
    void OnMouseDown ()
    {
        gameObject.SetActive (false);
        swordZoomed.SetActive (true);
        invScript.AddToInventory (swordInv, swordZoomed);          
    }	
}
