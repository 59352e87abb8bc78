/*
 * Opens the MaskBG popup on click when no popup is showing; S10SmallBoard registers that popup in
 * its Start.
 */
using UnityEngine;

public class S10SmallMask : MonoBehaviour 
{
	private SceneController sceneController;
	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();		
	}
	
	void OnMouseDown () 
	{
		if(!sceneController.isPopupSet())
		{
			sceneController.showPopup("MaskBG");
		}
	}
}
