/*
 * On a click with no popup open, shifts the back button and shows the "StoneBg" popup.
 */
using UnityEngine;

public class S24SmallStone : MonoBehaviour {
     SceneController sceneController;

	void Start () 
 	{
	   sceneController = Camera.main.GetComponent<SceneController>();	   
	}
	
	void OnMouseDown()
    {
	   if(!sceneController.isPopupSet())
	   {
	     sceneController.changeBackButtonPos(-2.1f,0.6f);
	     sceneController.showPopup("StoneBg");
	   }
	}
}
