/*
 * Lets the player pick up the zoomed eye. A click turns off this object's collider so later clicks
 * reach nothing, then hands EyeToInv to the inventory along with this object.
 */
using UnityEngine;

public class EyeZoomedScript : MonoBehaviour
{
	
	SceneController sceneController;
	GameObject woodenrodeZoomed;
	GameObject eyeToInv;
	InventoryScript invScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent <SceneController> ();
		invScript = sceneController.getInventoryScript ();
		eyeToInv = sceneController.getGameObject ("EyeToInv");
	}

	void OnMouseDown ()
	{

		gameObject.GetComponent <BoxCollider2D> ().enabled = false;
		invScript.AddToInventory (eyeToInv, gameObject);
	}

}
