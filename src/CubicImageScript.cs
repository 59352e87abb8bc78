/*
 * Turns a press and release on one tile into a swipe direction and asks the puzzle script on
 * LockSlide to move that tile's row or column. OnMouseDown stores the start pointer position and
 * OnMouseUp the end position; the axis with the larger change picks the direction.
 */
using UnityEngine;

public class CubicImageScript : MonoBehaviour
{
	private SceneController sceneController;
	private CubicImagesScript cubicImagesScript;

	private Vector3 initPos;
	private Vector3 finalPos;

	private GameObject clickedObj;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		cubicImagesScript = sceneController.getGameObject ("LockSlide").GetComponent<CubicImagesScript> ();
	}

	void OnMouseDown(){
		print ("OnMouseDown");
		initPos = Input.mousePosition;
		clickedObj = this.gameObject;
	}

	void OnMouseUp(){
		print ("OnMouseUp");
		if(clickedObj == this.gameObject){
			finalPos = Input.mousePosition;
			string dir = getSwipeDirection();

			if(dir != string.Empty){
				cubicImagesScript.moveCubics(this.gameObject , dir);
			}
		}
	}

	string getSwipeDirection(){
		string dir = string.Empty;
		Vector3 delta = finalPos - initPos;

		// Equal horizontal and vertical change, including a click with no drag, leaves the empty
		// string, so nothing moves.
		if(Mathf.Abs(delta.x) > Mathf.Abs(delta.y)){
			dir = "left";
			if(delta.x > 0){
				dir = "right";
			}
		}else if(Mathf.Abs(delta.y) > Mathf.Abs(delta.x)){
			dir = "down";
			if(delta.y > 0){
				dir = "up";
			}
		}

		return dir;
	}
}
