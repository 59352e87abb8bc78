/*
 * Lets the player drag this object sideways. Each drag frame adds the mouse's x change since the
 * last frame to the object's x and clamps it to the converted range 0.7 to 1.6, while y is kept.
 */
using UnityEngine;

public class S19MoveScript : MonoBehaviour
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private Vector3 initPos;
	private Vector3 finalPos;
	private bool dragEnable = true;
	
	// Use this for initialization
	void Start ()
	{		
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
	}

	void OnMouseDown() {
		initPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		GameController.controller.playSound("MoveCube");
	}

	void OnMouseDrag() {
		if (dragEnable){
			finalPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector2 differ = finalPos - initPos;
			differ.x = Mathf.Clamp (gameObject.transform.position.x + differ.x, spriteResolver.convertWidth(0.7f), spriteResolver.convertWidth (1.6f));
			differ.y = gameObject.transform.position.y;
			gameObject.transform.position = differ;
			// Because the reference point moves forward every frame, each step adds only the new
			// change and does not re-add earlier movement.
			initPos = finalPos;
		}
	}
}
