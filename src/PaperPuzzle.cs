/*
 * Makes one paper piece draggable in the PuzzleBg popup. Pressing it asks PaperPuzzlesScript to
 * change the sorting order, which returns a size that is stored in borderPos. Dragging follows the
 * mouse within limits set by that size. Releasing the piece asks PaperPuzzlesScript to check it.
 */
using UnityEngine;

public class PaperPuzzle : MonoBehaviour
{

	SceneController sceneController;
	SpriteResolver spriteResolver;

	PaperPuzzlesScript paperPuzzlesScript;
	Vector2 borderPos;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		paperPuzzlesScript = sceneController.getGameObject ("PuzzleBg").GetComponent <PaperPuzzlesScript> ();
	}

	void OnMouseDown ()
	{
		borderPos = paperPuzzlesScript.changeSortingOrder (gameObject);
	}

	void OnMouseDrag ()
	{

		Vector2 mp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Each axis is clamped between fixed edges from spriteResolver, pulled inward by half of
		// borderPos, so a larger piece gets a smaller range of movement.
		Vector2 pos = new Vector2 (Mathf.Clamp (mp.x, borderPos.x / 2 - spriteResolver.convertWidth (1.65f), spriteResolver.convertWidth (1.5f) - borderPos.x / 2),
			             Mathf.Clamp (mp.y, borderPos.y / 2 - spriteResolver.convertHeight (0.9f), spriteResolver.convertHeight (1.1f) - borderPos.y / 2));

		gameObject.transform.position = pos;


	}

	void OnMouseUp ()
	{

		paperPuzzlesScript.checkPaper (gameObject);

	}


}
