/*
 * Burns the straws to free a ring. Clicking with the fire item selected, while no popup is open,
 * removes the item, shows and plays the fire, fades the fire and then the straws, and reveals the
 * ring. When the straws have faded, the ring drops into reach and only then becomes clickable.
 */
using UnityEngine;

/// <summary>
/// Script to Handle straws Click
/// Only for Scene -21
/// </summary>
public class strawsScript : MonoBehaviour
{

	private SceneController sceneController;
	private InventoryScript invScript;
	private SpriteResolver spriteResolver;
	private GameObject ring1, fire;
	private BoxCollider2D col;

	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript ();
		
		spriteResolver = sceneController.getSpriteResolver ();
		ring1 = sceneController.getGameObject ("Ring1");
		fire = sceneController.getGameObject ("Fire");
		ring1.SetActive(false);
		fire.SetActive(false);
		col = ring1.GetComponent<BoxCollider2D> ();
		// The ring's collider stays off until the drop finishes, so it can't be picked up early.
		col.enabled = false;
	}


	void OnMouseDown()
	{
		if(!sceneController.isPopupSet() && invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name == "fire1Inv")
		{
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			fire.SetActive(true);
			// The fire fades from 1 s to 2.2 s. The straws fade from 2 s to 3 s, and their
			// callback starts the ring's drop.
			iTween.FadeTo (fire, iTween.Hash ("alpha", 0f, "time", 1.2f, "delay", 1f));
			iTween.FadeTo (this.gameObject, iTween.Hash("alpha", 0f, "time", 1f, "delay", 2f,"oncomplete", "strawsfadecomplete", "oncompletetarget", this.gameObject));
			ring1.SetActive(true);
			GameController.controller.playMusic("Fire");		
		}
	}

	public void strawsfadecomplete()
	{
		fire.SetActive (false);
		GameController.controller.stopMusic ();
		// The ring moves down one converted unit over two seconds before ring1complete runs.
		iTween.MoveTo (ring1, iTween.Hash ("y", ring1.transform.position.y - spriteResolver.convertHeight (1), "easeType", "easeOutCubic", "time", 2f,"oncomplete", "ring1complete", "oncompletetarget", this.gameObject));
	}

	public void ring1complete()
	{
		// The ring becomes clickable, and the straws object is turned off.
		col.enabled = true;
		this.gameObject.SetActive (false);
	}

}
