/*
 * Opens the closed eye box on a click. It hides itself, shows the opened box and the zoomed eye,
 * and plays the box sound; both of those start hidden.
 */
using UnityEngine;

public class EyeBox01Script : MonoBehaviour
{

	SceneController sceneController;
	GameObject eyeBox02;
	GameObject eyeZoomed;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		eyeBox02 = sceneController.getGameObject ("EyeBoxOpened");
		eyeZoomed = sceneController.getGameObject ("EyeZoomed");
		eyeBox02.SetActive (false);
		eyeZoomed.SetActive (false);
	}

	void OnMouseDown ()
	{

		gameObject.SetActive (false);
		eyeBox02.SetActive (true);
		eyeZoomed.SetActive (true);
		GameController.controller.playSound ("BoxOpen");
		
	}
	
}
