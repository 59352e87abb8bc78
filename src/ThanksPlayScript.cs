/*
 * A click hides this object's parent and plays the click sound.
 */
using UnityEngine;

public class ThanksPlayScript : MonoBehaviour
{
	private GameController gameController;
	
	private void Start ()
	{
		gameController=GameController.controller;
	}
	
	
	void OnMouseDown ()
	{
		gameObject.transform.parent.gameObject.SetActive (false);
	
		GameController.controller.playSound("Click");
	}
}
