/*
 * Hides the opened door at start. A click with no popup showing and "S25KeyInv" selected consumes
 * the key, marks the level complete, and swaps this closed door for the opened one.
 */
using UnityEngine;

public class S25DoorClossed : MonoBehaviour {
	SceneController sceneController;
	InventoryScript invScript;
    GameObject s25DoorOpened;

	void Start () 
    {
	   sceneController = Camera.main.GetComponent<SceneController>();	
	   invScript = sceneController.getInventoryScript();
       s25DoorOpened = sceneController.getGameObject("S25DoorOpened");
       s25DoorOpened.SetActive(false);	   
	}
	
	void OnMouseDown()
    {
	   // With any other item selected, or none, the click does nothing.
	   if(!sceneController.isPopupSet() && invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S25KeyInv")
	   {
		  invScript.RemoveFromInventory(invScript.GetSelectedInv());
		  sceneController.setLevelComplete();
		  s25DoorOpened.SetActive(true);	
		  this.gameObject.SetActive(false);	  
	   }
	}
}
