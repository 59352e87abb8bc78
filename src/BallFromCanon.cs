/*
 * A ball pickup that hides itself at start. Once something else activates it and it is clicked, it
 * hides again, moves the zoomed ball to its own position, shows that ball and adds it to the
 * inventory with the BallInv item.
 */
using UnityEngine;

public class BallFromCanon : MonoBehaviour 
{
	//variables
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	
	private GameObject bllZoomed;
	private GameObject keyInv;
	private InventoryScript invScript;


	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript();
		bllZoomed = sceneController.getGameObject("ballZoomed");
		keyInv = sceneController.getGameObject("BallInv");
		bllZoomed.SetActive(false);
		gameObject.SetActive(false);
	}

	void OnMouseDown()
	{
		gameObject.SetActive(false);
		bllZoomed.transform.position = gameObject.transform.position;
		bllZoomed.SetActive(true);
		invScript.AddToInventory(keyInv,bllZoomed);
	}
}
