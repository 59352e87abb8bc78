/*
 * Hides the opened door, registers the StarBg popup and starts the fire music at start; a click
 * with no popup showing opens StarBg and moves the back button to -2.1, -0.27.
 */
using UnityEngine;

public class S11SmallStar : MonoBehaviour 
{
	private SceneController sceneController;
	private GameObject openedDoor;

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		openedDoor = sceneController.getGameObject("OpenedDoor");
		openedDoor.SetActive(false);

		sceneController.addPopups(new string[]{"StarBg"});	
		GameController.controller.playMusic("Fire");
	}
	
	void OnMouseDown()
	{
		if(!sceneController.isPopupSet())
		{
			sceneController.showPopup("StarBg");	
			sceneController.changeBackButtonPos(-2.1f,-0.27f);
		}
	}
	
}
