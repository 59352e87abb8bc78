/*
 * Forwards a click on one frame piece to the FramePartsScript on the object named frames, which
 * handles selecting and swapping.
 */
using UnityEngine;

public class FramePartScript : MonoBehaviour 
{
	private SceneController sceneController;
	private FramePartsScript framePartsScript;

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();	
		framePartsScript = sceneController.getGameObject("frames").GetComponent<FramePartsScript>();
	}

	void OnMouseDown()
	{
		framePartsScript.setFrame(gameObject);
	}
}
