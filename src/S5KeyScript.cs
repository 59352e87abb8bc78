/*
 * A key that starts hidden. Once reactivated, a click moves the zoomed key view to its spot, shows
 * that view and adds S5KeyInv to the inventory.
 */
using UnityEngine;

public class S5KeyScript : MonoBehaviour {

    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject key;
    private GameObject keyInv;
    private InventoryScript invScript;

	// Use this for initialization
		void Start ()
		{
			sceneController = Camera.main.GetComponent<SceneController> ();
			spriteResolver = sceneController.getSpriteResolver ();
			invScript = sceneController.getInventoryScript ();
			key = sceneController.getGameObject ("S5keyZoomed"); 
			keyInv = sceneController.getGameObject ("S5KeyInv");
			invScript.addInvObject (keyInv);
			key.SetActive (false);
			// Disables itself at start, so OnMouseDown can run only after another script activates
			// it again.
			gameObject.SetActive (false);
		}

    void OnMouseDown ()
    {
            gameObject.SetActive(false);
            key.transform.position = gameObject.transform.position;            
            key.SetActive(true);
            invScript.AddToInventory(keyInv, key);
    }	
}
