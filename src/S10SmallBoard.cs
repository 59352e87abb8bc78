/*
 * Registers the mask and puzzle popups at start and opens the puzzle popup on click when no popup
 * is showing.
 */
using UnityEngine;

public class S10SmallBoard : MonoBehaviour 
{
	private SceneController sceneController;	
	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		sceneController.addPopups(new string[]{"MaskBG","PuzzleBg"});
	}
	
	void OnMouseDown () 
	{
		if(!sceneController.isPopupSet())
		{
			sceneController.showPopup("PuzzleBg");
		}
	}
}
