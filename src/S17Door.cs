/*
 * Handles the door that leaves the scene. Start shows a hint arrow that moves back and forth
 * through chained iTween moves; each finished move calls onarrowcomplete. A click hides the arrow,
 * turns off the door's collider, and moves the door's parent while doubling its scale over two
 * seconds. When the scale finishes, onscenecomplete loads the next level.
 */
using UnityEngine;

public class S17Door : MonoBehaviour
{

	SceneController sceneController;
	SpriteResolver spriteResolver;

	GameObject arrow;
	Vector2 arrowpos;
	/// <summary>
	/// Sideways step for the arrow. Its sign flips after every move, so the arrow swings back and
	/// forth between two x positions.
	/// </summary>
	float arrowvr;
	iTween arrowtwn;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();
		spriteResolver = GameController.controller.getSpriteResolver ();

		arrow = sceneController.getGameObject ("Arrow");
		arrowpos = arrow.transform.position;
		arrow.SetActive (false);
		arrowvr = spriteResolver.convertWidth (0.1f);
		showArrow();
	}

	void OnMouseDown ()
	{

		arrow.SetActive (false);
		gameObject.GetComponent <BoxCollider2D> ().enabled = false;

		Vector2 mpos = new Vector2 (spriteResolver.convertWidth (1.01f), spriteResolver.convertHeight (-0.37f));
		// Both tweens act on the parent and last two seconds. Only the scale tween carries the
		// completion callback, so the level loads once.
		iTween.MoveTo (gameObject.transform.parent.gameObject, iTween.Hash ("x", mpos.x, "y", mpos.y, "easeType", "easeOutCubic", "time", 2f));
		iTween.ScaleTo (gameObject.transform.parent.gameObject, iTween.Hash ("x", 2, "y", 2, "easeType", "easeOutCubic", "time", 2f,
			"oncomplete", "onscenecomplete", "oncompletetarget", gameObject));
		GameController.controller.playSound ("RoomSwitch");
	}

	public void onscenecomplete ()
	{

		sceneController.LoadNextLevel ();
		gameObject.SetActive (false);
	}

	public void showArrow ()
	{

		arrow.SetActive(true);
		iTween.MoveTo (arrow, iTween.Hash ("x", arrow.transform.position.x + arrowvr, "easeType", "easeOutCubic", 
			"delay", 2f, "time", 1f, "oncomplete", "onarrowcomplete", "oncompletetarget", gameObject));

	}

	public void onarrowcomplete ()
	{

		// Flipping the sign sends the arrow back the way it came. Each call then starts the next
		// move, so the loop runs with no delay.
		arrowvr *= -1;
		iTween.MoveTo (arrow, iTween.Hash ("x", arrow.transform.position.x + arrowvr, "easeType", "easeOutCubic", 
			"time", 1f, "oncomplete", "onarrowcomplete", "oncompletetarget", gameObject));
	}

}
