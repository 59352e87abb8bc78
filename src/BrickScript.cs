/*
 * Passes a click on one brick to the BricksScript on the object named BricksBg, which records the
 * press, and plays the push sound.
 */
using UnityEngine;

public class BrickScript : MonoBehaviour
{

	BricksScript bricksScript;

	// Use this for initialization
	void Start ()
	{

		bricksScript = GameObject.Find ("BricksBg").GetComponent<BricksScript>();
	}

	void OnMouseDown ()
	{

		bricksScript.setBrick (gameObject);
		GameController.controller.playSound ("BrickPushInside");

	}

}
