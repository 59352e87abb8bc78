/*
 * Opens the "S25BgForBox" popup on a click while no other popup is showing.
 */
using UnityEngine;

public class S25BoxSmall : MonoBehaviour {	
   SceneController sceneController;   	
	
	void Start () 
    {
	   sceneController = Camera.main.GetComponent<SceneController>();
	}
	
	void OnMouseDown()
    {
	   if(!sceneController.isPopupSet())
	   {
	     sceneController.showPopup("S25BgForBox");
	   }
	}
}
