/*
 * A pickable key that starts hidden and, when clicked, swaps itself for its zoomed view and puts
 * the S18keyToInv item into the inventory.
 */
using UnityEngine;

public class S18KeyScript : MonoBehaviour {
	private SceneController sceneController;
	private GameObject s18KeyZoomed;
	private GameObject keyInv;
	private InventoryScript invScript;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript ();
		s18KeyZoomed = sceneController.getGameObject ("S18KeyZoomed");
		keyInv = sceneController.getGameObject("S18keyToInv");
		s18KeyZoomed.SetActive(false);
		// Starts hidden, and appears only when other code activates it.
		gameObject.SetActive (false);
	}
		
	void OnMouseDown()						//pick up the key
	{
		gameObject.SetActive(false);
		s18KeyZoomed.SetActive(true);
		invScript.AddToInventory (keyInv, s18KeyZoomed);
	}
}
