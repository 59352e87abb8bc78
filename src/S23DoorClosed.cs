/*
 * Guards the scene's closed door, which opens only when S23keyTOInv is selected and no popup is
 * open. Start hides the open door and hands the name table to the scene controller. A valid click
 * spends the key, marks the level complete and swaps the closed door for the open one.
 */
using UnityEngine;

/// <summary>
/// S23 door closed.
/// </summary>
public class S23DoorClosed : MonoBehaviour
{
	SceneController sceneController;
	InventoryScript invScript;
	GameObject doorOpened;
	/// <summary>
	/// Rows of two names, passed whole to setSceneDiffSprites. Many rows share the same second
	/// name, and how the pairs are read is decided by the scene controller.
	/// </summary>
	string[,] diffTextureArr = {{"Iconblue20","Iconblue"},{"Icongreen12","Icongreen"},{"IconRed12","IconRed"},{"IconViolet1","IconViolet"},
		{"Iconyellow4","Iconyellow"},{"IconRed1","IconRed"},{"IconRed2","IconRed"},{"IconRed3","IconRed"},{"IconRed4","IconRed"},{"IconRed5","IconRed"},
		{"IconRed6","IconRed"},{"IconRed7","IconRed"},{"IconRed8","IconRed"},{"IconRed9","IconRed"},{"IconRed10","IconRed"},{"IconRed11","IconRed"},
		{"Iconblue1","Iconblue"},{"Iconblue2","Iconblue"},{"Iconblue3","Iconblue"},{"Iconblue4","Iconblue"},{"Iconblue5","Iconblue"},{"Iconblue6","Iconblue"},
		{"Iconblue7","Iconblue"},{"Iconblue8","Iconblue"},{"Iconblue9","Iconblue"},{"Iconblue10","Iconblue"},{"Iconblue11","Iconblue"},{"Iconblue12","Iconblue"},
		{"Iconblue13","Iconblue"},{"Iconblue14","Iconblue"},{"Iconblue15","Iconblue"},{"Iconblue16","Iconblue"},{"Iconblue17","Iconblue"},
		{"Iconblue18","Iconblue"},{"Iconblue19","Iconblue"},{"Icongreen1","Icongreen"},{"Icongreen2","Icongreen"},{"Icongreen3","Icongreen"},
		{"Icongreen4","Icongreen"},{"Icongreen5","Icongreen"},{"Icongreen6","Icongreen"},{"Icongreen7","Icongreen"},{"Icongreen8","Icongreen"},
		{"Icongreen9","Icongreen"},{"Icongreen10","Icongreen"},{"Icongreen11","Icongreen"},{"Iconyellow1","Iconyellow"},{"Iconyellow2","Iconyellow"},
		{"Iconyellow3","Iconyellow"},{"Dust1","Dust"},{"Dust2","Dust"},{"Dust3","Dust"},{"Dust4","Dust"},{"Dust5","Dust"},{"Dust6","Dust"},{"Dust7","Dust"},
		{"Dust8","Dust"},{"Dust9","Dust"},{"Dust10","Dust"},{"Dust11","Dust"},{"Dust12","Dust"},{"Dust13","Dust"},{"Dust14","Dust"},{"Dust15","Dust"},
		{"Dust16","Dust"},{"Dust17","Dust"},{"Dust18","Dust"},{"Dust19","Dust"},{"Dust20","Dust"},{"Dust21","Dust"},{"Dust22","Dust"},{"Dust23","Dust"},
		{"Dust24","Dust"},{"Dust25","Dust"},{"Dust26","Dust"},{"Dust27","Dust"},{"Dust28","Dust"},{"Dust29","Dust"},{"Dust30","Dust"},{"Dust31","Dust"},
		{"Dust32","Dust"},{"Dust33","Dust"},{"Dust34","Dust"},{"Dust35","Dust"},{"Dust36","Dust"},{"S23Knobe2","S23Knobe1"},{"S23Knobe3","S23Knobe1"},
		{"S23Knobe4","S23Knobe1"},{"S23Knobe5","S23Knobe1"},{"S23Knobe6","S23Knobe1"}};

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		invScript = sceneController.getInventoryScript ();
		doorOpened = sceneController.getGameObject ("DoorOpened");
		doorOpened.SetActive (false);
		sceneController.setSceneDiffSprites (diffTextureArr);
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// The selection is checked for null before its name is read, so a click with nothing
		// selected does nothing.
		if (!sceneController.isPopupSet () && invScript.GetSelectedInv () != null 
			&& invScript.GetSelectedInv ().name == "S23keyTOInv") {
			// The key is removed before the level completes and the doors swap. The closed door
			// deactivates itself last, so it takes no further clicks.
			invScript.RemoveFromInventory (invScript.GetSelectedInv ());
			sceneController.setLevelComplete ();
			doorOpened.SetActive (true);
			gameObject.SetActive (false);
		}
	}
}
