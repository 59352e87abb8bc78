/*
 * On a click with no popup open, shifts the back button and shows the zoomed sculpture popup.
 */
using UnityEngine;

public class S24SmallSculpture : MonoBehaviour {
    SceneController sceneController;

	void Start () 
 	{
	   sceneController = Camera.main.GetComponent<SceneController>();
	}
	
	void OnMouseDown()
    {
	   if(!sceneController.isPopupSet())
	   {
	      sceneController.changeBackButtonPos(-2.1f,0.4f);
	      sceneController.showPopup("SculpureZoomed");
	   }
	}
}
