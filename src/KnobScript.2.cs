using UnityEngine;

/// <summary>
/// S23 knob script.
/// </summary>
public class KnobScript : MonoBehaviour
{
	SceneController sceneController;
	KnobPuzzleScript knobPuzzleScript;

	Vector2 initPos;
	Vector2 finalPos;
	Vector2 startPos;

	BoxCollider2D[] colldrArr;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		knobPuzzleScript = sceneController.getGameObject ("ToOpeneBox02").GetComponent<KnobPuzzleScript> ();
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// Drag deltas are measured from the last accepted pointer position, not from the knob
		// centre.
		initPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		startPos = initPos;
		// The allowed track is fetched on each press, so a knob can only slide within its own path
		// colliders.
		colldrArr = knobPuzzleScript.getKnobBoundary (gameObject);

		print ("colldrArr: " + colldrArr.Length);
		
		GameController.controller.playSound ("BoxWoodSlide");
	}

	/// <summary>
	/// Raises the mouse drag event.
	/// </summary>
	void OnMouseDrag ()
	{
		finalPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// The knob moves by the pointer's delta since the last accepted step, keeping the grab
		// offset steady.
		Vector2 direction = finalPos - initPos;
		direction.x = gameObject.transform.position.x + direction.x;
		direction.y = gameObject.transform.position.y + direction.y;
		if (checkValidDrag (direction)) {
			gameObject.transform.position = direction;
			// initPos only advances on an accepted move, so a rejected step is added to the next
			// drag delta.
			initPos = finalPos;
		}
	}

	/// <summary>
	/// Raises the mouse up event.
	/// </summary>
	void OnMouseUp ()
	{
		// Completion is checked on each release, not while dragging.
		knobPuzzleScript.checkGameComplete ();
	}

	/// <summary>
	/// Checks the type of the valid drag.
	/// </summary>
	/// <returns><c>true</c>, if valid drag was checked, <c>false</c> otherwise.</returns>
	/// <param name="pos">Position.</param>
	bool checkValidDrag (Vector2 pos)
	{
		bool valid = false;

		// A position is valid if any of the knob's path colliders contains it; all colliders are
		// checked without stopping early.
		foreach (BoxCollider2D colldr in colldrArr) {
			if (colldr.OverlapPoint (pos)) {
				valid = true;
			}
		}

		return valid;
	}
}
