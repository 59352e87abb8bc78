/*
 * Controls the closed door. At start it registers the key and wooden brick inventory items, hides
 * the opened door and passes the scene controller a table of glow name pairs. Clicking the door
 * with the key selected uses up the key, marks the level complete and swaps in the opened door.
 */
using UnityEngine;

/// <summary>
/// Script to Handle  S-22 D closed Game
/// Only for Scene -22
/// </summary>
public class S22DoorClosed : MonoBehaviour
{
	private SceneController sceneController;
	private InventoryScript invScript;
	private	GameObject doorOpened, wdnBrickInv, keyInv;
	private string[,] diffTextureArr =
	{
		{"EyeGlow1", "EyeGlow5"},
		{"EyeGlow2", "EyeGlow3"},
		{"EyeGlow3", "EyeGlow1"},
		{"EyeGlow4", "EyeGlow2"},
		{"EyeGlow5", "EyeGlow4"},
	};

	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript ();
		doorOpened = sceneController.getGameObject ("S22DoorOpened");
		keyInv = sceneController.getGameObject ("S22keyInv");
		wdnBrickInv = sceneController.getGameObject ("WoodenBrick1Inv");
		invScript.addInvObject (keyInv);
		invScript.addInvObject (wdnBrickInv);
		doorOpened.SetActive (false);
		sceneController.setSceneDiffSprites (diffTextureArr);
	}

	void OnMouseDown()
	{
		// The click does nothing while a popup is open.
		if(!sceneController.isPopupSet() && invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name == "S22keyInv")
		{
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			sceneController.setLevelComplete();
			doorOpened.SetActive (true);
			this.gameObject.SetActive (false);
		}
	}
}
