/*
 * Hands the key found among the mask parts to the player. Start hides this key and its zoomed
 * copy, so something else must activate it. A click removes the key from the mask parts, shows the
 * zoomed copy where the key was, adds the key to the inventory and hides the mask background.
 */
using UnityEngine;

public class S6KeyScript : MonoBehaviour
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	
	private GameObject keyZoomed;
	private GameObject keyToInv;

	private InventoryScript invScript;
	private MaskPartsMoveScript maskPartsMoveScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver ();

		invScript = sceneController.getInventoryScript();
		maskPartsMoveScript = sceneController.getGameObject ("MaskParts").GetComponent <MaskPartsMoveScript> ();
		keyZoomed = sceneController.getGameObject ("KeyZoomed");
		keyToInv = sceneController.getGameObject ("KeyToInv");

		keyZoomed.SetActive (false);
		this.gameObject.SetActive (false);
	}

	void OnMouseDown(){
		maskPartsMoveScript.removeMaskPart (this.gameObject);
		this.gameObject.SetActive (false);
		keyZoomed.transform.position = this.gameObject.transform.position;
		keyZoomed.SetActive (true);

		invScript.AddToInventory (keyToInv ,keyZoomed);
		maskPartsMoveScript.HideBGForMask ();
	}
}
