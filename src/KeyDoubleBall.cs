/*
 * Handles the key in the ball level. At start it registers the inventory key, hides the zoomed key
 * and hides itself until DoubleBallLevelManager shows it. Clicking it shows the zoomed key, adds
 * the key to the inventory and hides itself. One second later it enables the closed door's
 * collider so the door can take the key.
 */
using UnityEngine;

public class KeyDoubleBall : MonoBehaviour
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

		key = sceneController.getGameObject ("KeyZoomwd");
		keyInv = sceneController.getGameObject ("KeyInventory");

		// Registers the inventory key at start.
		invScript.addInvObject (keyInv);
		key.SetActive (false);
		gameObject.SetActive (false);
		}
	
void OnMouseDown ()
    {
	    key.SetActive (true);
	    invScript.AddToInventory (keyInv, key);
		Invoke ("InvokeMethod", 1f);
	    gameObject.SetActive (false);
    }

	void InvokeMethod ()
		{
		sceneController.getGameObject ("DoorClosed").GetComponent<Collider2D>().enabled = true;
		}
}
