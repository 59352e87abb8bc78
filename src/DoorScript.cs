/*
 * Opens the door when it is clicked with the "DoorSymbolInv" item selected. The item is removed,
 * the level is marked complete, and after one second the door slides up through iTween. The back
 * button stays off from the click until openDoorComplete runs, which shows the opened door and
 * hides this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DoorScript : MonoBehaviour {
	
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private InventoryScript invScript;
	private GameObject doorOpened;
	private GameObject doorSymbol;
	private GameObject maindoorOpened;



	// Use this for initialization
	void Start () {
	
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		invScript = sceneController.getInventoryScript();
		doorOpened = sceneController.getGameObject("DoorOpened");
		doorSymbol = sceneController.getGameObject("DoorSymbol");
		maindoorOpened = sceneController.getGameObject("MainDoorOpened");

		// The opened-door objects stay hidden until the symbol is used on the door.
		doorOpened.SetActive(false);
		doorSymbol.SetActive(false);
		maindoorOpened.SetActive(false);
		sceneController.addPopups(new string[]{"DoorBg"});
	}
	
	void OnMouseDown () 
	{
		// The null check has to come first, because the selected item's name is read next.
		if(invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "DoorSymbolInv")
		{
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			sceneController.setLevelComplete();
			doorOpened.SetActive(true);
			doorSymbol.SetActive(true);
			sceneController.ResetBackbtn(false);
			StartCoroutine(openDoor());
		}
	}

	private IEnumerator openDoor()
	{
		yield return new WaitForSeconds(1f);
		GameController.controller.playSound("DoorSlide");
		// Only the height changes, and x keeps the door's current position; the target y is 3.208
		// passed through convertHeight.
		Vector2 wd = new Vector2(transform.position.x, spriteResolver.convertHeight(3.208f));
		// iTween calls openDoorComplete on this gameObject when the move ends, so the back button
		// comes back only after the slide.
		iTween.MoveTo(gameObject, iTween.Hash("x", wd.x, "y", wd.y, "easeType", "easeOutCubic", "speed", 1f, "oncomplete", "openDoorComplete", "oncompletetarget", gameObject));
	}

	public void openDoorComplete()
	{
		sceneController.ResetBackbtn(true);
		maindoorOpened.SetActive(true);
		gameObject.SetActive(false);
	}
}
