/*
 * Lets the player pick up the key: Start hides the zoomed key and this object, and a click, once
 * other code shows this object again, swaps it for the zoomed key and adds the S13KeyToInv object
 * to the inventory.
 */
using UnityEngine;

public class S13KeyScript : MonoBehaviour 
{
	private SceneController sceneController;
	private GameObject key;
	private GameObject keyInv;
	private InventoryScript invScript;


	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
		
		key = sceneController.getGameObject("S13KeyZoomed");
		keyInv = sceneController.getGameObject("S13KeyToInv");
		
		key.SetActive(false);
		gameObject.SetActive(false);
	}
	
	void OnMouseDown()
	{		
		gameObject.SetActive(false);
		key.SetActive(true);
		invScript.AddToInventory(keyInv,key);
	}
	
}
