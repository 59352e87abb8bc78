/*
 * Unlocks the clock door with a key. A click while S17CKeyInv is selected hides the lock and the
 * closed door and shows the opened door, which starts hidden. It then tells the S17ClockScript on
 * S17ClockZoomed to enable dragging, spends the key and plays the box sound.
 */
using UnityEngine;

public class clockLockScript : MonoBehaviour
{
	
	SceneController sceneController;
	InventoryScript invScript;

	S17ClockScript s17ClockScript;
	GameObject s17ClockDooropened;
	GameObject s17ClockDoor;


	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();
		s17ClockScript = sceneController.getGameObject ("S17ClockZoomed").GetComponent <S17ClockScript>();
		s17ClockDooropened = sceneController.getGameObject ("S17ClockDooropened");
		s17ClockDoor = sceneController.getGameObject ("S17ClockDoor");
		s17ClockDooropened.SetActive (false);
	}

	void OnMouseDown ()
	{

		if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "S17CKeyInv") {

			gameObject.SetActive (false);
			s17ClockDooropened.SetActive (true);
			s17ClockDoor.SetActive (false);
			// Dragging in the clock view is turned on only here, after the door opens.
			s17ClockScript.setDragEnable ();

			invScript.RemoveFromInventory (invScript.GetSelectedInv ());
			GameController.controller.playSound ("BoxOpen");
		
		}
	}
}
