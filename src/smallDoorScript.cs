/*
 * Hides the opened door at start and passes a table of name pairs to setSceneDiffSprites. A click
 * opens the BgForDoor popup while no popup is set.
 */
using UnityEngine;

public class smallDoorScript : MonoBehaviour
{
	private SceneController sceneController;
	private GameObject doorOpened;
	/// <summary>
	/// Each row pairs two names, and several first names such as knob1 to knob4 share the same
	/// second name.
	/// </summary>
	private string[,] diffTextureArr = {{"BirdLip01","BirdLipClosed"}, {"eye","Eye"}, {"hammer","Hammer"}, {"BGForBox","BGForBoxes"}, {"knob1","Knob1"}, {"knob2","Knob1"}, {"knob3","Knob1"}, {"knob4","Knob1"},
		{"CoinOnBox2","CoinOnBox"}, {"Brick1","BrickPresed"}, {"Brick2","BrickPresed"}, {"Brick3","BrickPresed"}, {"Brick4","BrickPresed"},
		{"Brick5","BrickPresed"}, {"CoinZoomed1","CoinZoomed"}, {"Coin1Inv","CoinInv"}
	};

	// Use this for initialization
	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		doorOpened = sceneController.getGameObject("DoorOpened");
		doorOpened.SetActive(false);
		sceneController.setSceneDiffSprites (diffTextureArr);
	}

	void OnMouseDown() {
		if (!sceneController.isPopupSet()){
			sceneController.showPopup ("BgForDoor");
		}
	}
}
