/*
 * Lets the player collect the frog eye: Start hides the zoomed eye and this object, and a click on
 * this object, once other code shows it again, swaps it for the zoomed eye and adds the inventory
 * item with it.
 */
using UnityEngine;

public class FrogEyeScript : MonoBehaviour 
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject frogEye;
	private GameObject frogEyeToInv;

	private InventoryScript invScript;


	// Use this for initialization
	void Start () 
	{		
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		invScript = sceneController.getInventoryScript();

		frogEye = sceneController.getGameObject("FrogEyeZoomed");
		frogEyeToInv = sceneController.getGameObject("FrogEyeToInv");

		frogEye.SetActive(false);
		gameObject.SetActive(false);
	}

	void OnMouseDown()
	{		
		gameObject.SetActive(false);
		frogEye.SetActive(true);
		invScript.AddToInventory(frogEyeToInv,frogEye);
	}

}
