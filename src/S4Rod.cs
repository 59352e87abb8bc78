/*
 * A rod in the scene. When clicked while no popup is open, it hides itself, shows its zoomed view
 * and adds Rode01 to the inventory along with that view.
 */
using UnityEngine;

public class S4Rod : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject rodZoomed;
    private GameObject Rode01;
    private InventoryScript invScript;
    
    // Use this for initialization
    void Start ()
    {
        sceneController = Camera.main.GetComponent<SceneController> ();
        spriteResolver = sceneController.getSpriteResolver ();
        invScript = sceneController.getInventoryScript ();
        rodZoomed = sceneController.getGameObject ("RodeZoomed"); 
        Rode01 = sceneController.getGameObject ("Rode01");          
        // Rode01 is registered with the inventory at start, before OnMouseDown can add it.
        invScript.addInvObject (Rode01);
        rodZoomed.SetActive (false);
    }
    
    void OnMouseDown ()
    {
        if (sceneController.isPopupSet () == false) {
            gameObject.SetActive (false);
            rodZoomed.SetActive (true);
            invScript.AddToInventory (Rode01, rodZoomed);
        }
    }	
}
