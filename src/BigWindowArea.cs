/*
 * Opens the big window with the key item: Start hides the opened window and two of the light rays
 * and registers two popups with the scene controller. A click while the item named S13KeyToInv is
 * selected hides this closed window, uses up the item, and turns on the open window and all three
 * rays.
 */
using UnityEngine;

public class BigWindowArea : MonoBehaviour 
{
	private SceneController sceneController;
	private	InventoryScript invScript;

	private GameObject windowOpened;
	private GameObject lightRay01;
	private GameObject rayFromGlassToMirror;
	private GameObject rayFromMirrorToFrog;

	private GameObject windowClosed;

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		windowOpened = sceneController.getGameObject("WindowOpened");
		lightRay01 = sceneController.getGameObject("LightRay01");
		rayFromGlassToMirror = sceneController.getGameObject("RayFromGlassToMirror");
		rayFromMirrorToFrog = sceneController.getGameObject("RayFromMirrorToFrog");
		invScript = sceneController.getInventoryScript();

		windowOpened.SetActive(false);
		lightRay01.SetActive(false);
		rayFromGlassToMirror.SetActive(false);		
		sceneController.addPopups(new string[]{"BGForBox","WindowClosed"});
	}

	void OnMouseDown()
	{
		// GetSelectedInv is null-checked first, so a click with nothing selected does nothing.
		if(invScript.GetSelectedInv() != null && invScript.GetSelectedInv().name == "S13KeyToInv")
		{
			gameObject.SetActive(false);
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			windowOpened.SetActive(true);
			lightRay01.SetActive(true);
			rayFromGlassToMirror.SetActive(true);
			rayFromMirrorToFrog.SetActive(true);
			
			GameController.controller.playSound("CupboardOpen");	
		}
	}

}
