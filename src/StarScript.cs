/*
 * Makes a star draggable within a clamped box and hands each drop to the S11StarScript on StarBg,
 * which decides where the star ends up.
 */
using UnityEngine;

public class StarScript : MonoBehaviour 
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private S11StarScript s11StarScript;

	private GameObject wheel;

	private Vector2 initPos;
	private Vector2 finalPos;
	private Vector2 startPos;

	private bool potCollide;

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();	
		s11StarScript = sceneController.getGameObject("StarBg").GetComponent<S11StarScript>();
		spriteResolver = sceneController.getSpriteResolver();

	}	

	void OnMouseDown()
	{
		initPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		startPos = initPos;
		s11StarScript.changeSortingOrder(gameObject);
	}

	void OnMouseDrag()
	{
		finalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// initPos is reset to the pointer each frame, so disp is only this frame's movement: a
		// pointer moving from (0, 0) to (0.1, 0.05) moves the star by the same amount before
		// clamping.
		Vector2 disp = finalPos - initPos;				

		float tempX,tempY;
		tempX = Mathf.Clamp((gameObject.transform.position.x + disp.x), spriteResolver.convertWidth(-1.7f), spriteResolver.convertWidth(0.9f));
		tempY = Mathf.Clamp((gameObject.transform.position.y + disp.y), spriteResolver.convertHeight(-0.6f), spriteResolver.convertHeight(1.2f));

		Vector2 newPos = new Vector2(tempX,tempY);
		gameObject.transform.position = newPos;

		initPos = finalPos;
	}

	void OnMouseUp()
	{
		s11StarScript.checkStarRelease(gameObject);
	}

}
