/*
 * Lets the player slide a shell down to uncover the key: dragging moves the shell only in y within
 * a clamped range, and release decides whether to unlock the key's collider and whether to drop
 * the shell away.
 */
using UnityEngine;

public class keyshellScript : MonoBehaviour 
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;

	private BoxCollider2D col;
	private Vector2 initPos;
	private Vector2 finalPos;
	private Vector2 startPos;

	private bool potCollide = false;

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		col = sceneController.getGameObject("key").GetComponent<BoxCollider2D>();
		spriteResolver = sceneController.getSpriteResolver();
		// The key can't be clicked until the shell is released below the -0.4 mark; once enabled,
		// the collider stays on even if the shell is dragged back up.
		col.enabled = false;
	}	

	void OnMouseDown()
	{
		initPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		startPos = initPos;
		GameController.controller.playSound("BoxMoveInsideBox");
	}

	void OnMouseDrag()
	{
		finalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 disp = finalPos - initPos;				

		float tempY;
		tempY = Mathf.Clamp((gameObject.transform.position.y + disp.y), spriteResolver.convertHeight(-0.6f), spriteResolver.convertHeight(0.143f));

		Vector2 newPos = new Vector2(gameObject.transform.position.x, tempY);
		gameObject.transform.position = newPos;

		initPos = finalPos;

	}

	void OnMouseUp()
	{
		if(gameObject.transform.position.y < spriteResolver.convertHeight(-0.4f))
		{
			col.enabled = true;
		}

		if(gameObject.transform.position.y < spriteResolver.convertHeight(-0.56f))
		{
			// Past the -0.56 mark, the shell slides to -1.0 at speed 2, and keyshellcomplete,
			// found by name on this object, then deactivates it.
			iTween.MoveTo(gameObject,iTween.Hash("y",spriteResolver.convertHeight(-1.0f), "easeType","easeOutCubic","speed",2.0f,"oncomplete", "keyshellcomplete","oncompletetarget",this.gameObject));
		}
	}

	public void keyshellcomplete()
	{
		gameObject.SetActive(false);
	}

}
