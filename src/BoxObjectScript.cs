/*
 * Lets the player drag one item inside the zoomed box view, but only after BoxZoomedScript has had
 * dragging enabled. A press asks BoxZoomedScript to bring the item to the front, and that answer
 * decides whether the drag runs. Each drag frame then moves the item by the pointer's world-space
 * movement, clamped to a rectangle worked out through SpriteResolver.
 */
using UnityEngine;

public class BoxObjectScript : MonoBehaviour
{
private SceneController sceneController;
private SpriteResolver spriteResolver;
private BoxZoomedScript boxZoomedScript;

private Vector3 initPos;
private Vector3 finalPos;
private bool dragEnable;


// Use this for initialization
void Start ()
	{
    sceneController = Camera.main.GetComponent<SceneController>();
    spriteResolver = sceneController.getSpriteResolver ();
    boxZoomedScript = sceneController.getGameObject ("BoxZoomed").GetComponent<BoxZoomedScript>();
	}

void OnMouseDown ()
	{
	initPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
	// changeSortingOrder both raises this item above the others and reports whether dragging is
	// on, so its result gates the sound and every later OnMouseDrag frame.
	dragEnable = boxZoomedScript.changeSortingOrder (gameObject);
	if (dragEnable)
		{
		GameController.controller.playSound ("BoxMoveInsideBox");
		}
	}

void OnMouseDrag ()
    {
    if (dragEnable) 
		    {
		    finalPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		    // Moving by the change since the last frame, rather than snapping to the pointer,
		    // keeps the item's offset from where it was grabbed.
		    Vector2 temp = finalPos - initPos;

		    // The limits are fractions passed to SpriteResolver: x stays between convertWidth(-1)
		    // and convertWidth(0.7), y between convertHeight(-0.366) and convertHeight(0.711).
		    temp.x = Mathf.Clamp (gameObject.transform.position.x + temp.x, spriteResolver.convertWidth(-1f), spriteResolver.convertWidth (0.7f));
		    temp.y = Mathf.Clamp (gameObject.transform.position.y + temp.y, spriteResolver.convertHeight(-0.366f), spriteResolver.convertHeight (0.711f));

		    // temp is a Vector2, so this assignment sets z to 0.
		    gameObject.transform.position = temp;
		    initPos = finalPos;
		    }
	}
}
