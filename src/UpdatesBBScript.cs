/*
 * A click calls resetAllColliders with true, loads LevelScene and plays the click sound.
 */
using UnityEngine;

public class UpdatesBBScript : MonoBehaviour
{
	private GameController gameController;
	
	private void Start ()
	{
		gameController=GameController.controller;
	}
	
	
	void OnMouseDown ()
	{
		GameController.controller.resetAllColliders(true);
		
		GameController.controller.loadLevel("LevelScene");
	
		GameController.controller.playSound("Click");
	}
}
