/*
 * Registers the "S25KeyInv" item with the inventory, then hides the zoomed key and this key
 * object. GlobeScript's breakGlobe activates the key later. A click with no popup open shows the
 * zoomed key and adds the item to the inventory with it. The same click hides all three globe
 * pieces.
 */
using UnityEngine;

public class S25KeyScript : MonoBehaviour {
	SceneController sceneController;
	SpriteResolver spriteResolver;
	GameObject s25KeyZoomed,keyInv,globe2,globe3Back,globe3Front;
	InventoryScript invScript;
	
	void Start () 
    {
	   sceneController = Camera.main.GetComponent<SceneController>();	
	   spriteResolver = sceneController.getSpriteResolver(); 
       invScript = sceneController.getInventoryScript();	
	   s25KeyZoomed = sceneController.getGameObject("S25KeyZoomed");
	   keyInv = sceneController.getGameObject("S25KeyInv");
	   invScript.addInvObject(keyInv);
	   globe2 = sceneController.getGameObject("Globe2");
	   globe3Back = sceneController.getGameObject("Globe3Back");
	   globe3Front = sceneController.getGameObject("Globe3Front");
	   s25KeyZoomed.SetActive(false);		
	   // The object is deactivated only after the inventory item is registered above.
	   this.gameObject.SetActive(false);        
	}
	
	void OnMouseDown()
    {
	   if(!sceneController.isPopupSet())
	   {
		  this.gameObject.SetActive(false);
		  s25KeyZoomed.SetActive(true);
          invScript.AddToInventory(keyInv,s25KeyZoomed);
          globe3Back.SetActive(false);
          globe3Front.SetActive(false);	
          globe2.SetActive(false);		  
	   }
	}
}
