/*
 * Swaps a closed box for its opened state. Start hides the two opened-box objects. A click
 * deactivates this object and activates both opened parts plus the two paper hints, whatever the
 * popup state.
 */
using UnityEngine;

public class S25BoxClosed : MonoBehaviour {
   SceneController sceneController;
   GameObject s25BoxOpened1,s25BoxOpened2,s25PaperHint1,s25PaperHint2;
   
	void Start () 
    {
	   sceneController = Camera.main.GetComponent<SceneController>();
	   s25BoxOpened2 = sceneController.getGameObject("S25BoxOpened2");  
       s25BoxOpened1 = sceneController.getGameObject("S25BoxOpened1");  
       s25PaperHint1 = sceneController.getGameObject("S25PaperHint1");
      s25PaperHint2 = sceneController.getGameObject("S25PaperHint2");	  
	   s25BoxOpened1.SetActive(false);       
	   s25BoxOpened2.SetActive(false);	   
	}
	
	void OnMouseDown()
    {
	   this.gameObject.SetActive(false);	
	   s25BoxOpened1.SetActive(true);
	   s25BoxOpened2.SetActive(true);
	   s25PaperHint1.SetActive(true);
	   s25PaperHint2.SetActive(true);	   
	}
}
