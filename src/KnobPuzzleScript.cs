/*
 * Holds the layout and win check for a sliding-knob box lock with six knobs, each kept to its own
 * path colliders. KnobScript asks getKnobBoundary for those colliders when a knob is pressed and
 * calls checkGameComplete when it is released. A solved layout disables the knobs and fades the
 * popup. After a one-second pause it swaps the closed box for the open one and shows the key.
 * Start hides this object once its references are gathered.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// S23 knob puzzle script.
/// </summary>
public class KnobPuzzleScript : MonoBehaviour
{
	SceneController sceneController;
	SpriteResolver spriteResolver;
	InventoryScript invScript;
	GameObject s23BoxClosed;
	GameObject s23BoxOpened;
	GameObject s23key;
	GameObject toOpeneBox01;
	GameObject[] knobArr = new GameObject[6];
	float[,] knobPosArr = new float[,] {{-0.900f,0.700f},{-1.066f,-0.417f},{-0.295f,0.895f},{0.116f,0.884f},{0.491f,-0.107f},{0.485f,-0.405f}};
	BoxCollider2D[] pathColldrArr = new BoxCollider2D[14];

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();
		for (int i = 0; i < knobArr.Length; i++) {
			knobArr [i] = sceneController.getGameObject ("S23Knobe" + (i + 1));
		}
		for (int p = 0; p < pathColldrArr.Length; p++) {
			pathColldrArr [p] = sceneController.getGameObject ("Path" + (p + 1)).GetComponent<BoxCollider2D> ();
		}
		s23BoxClosed = sceneController.getGameObject ("S23BoxClosed");
		s23BoxOpened = sceneController.getGameObject ("S23BoxOpened");
		s23key = sceneController.getGameObject ("S23key");
		toOpeneBox01 = sceneController.getGameObject ("ToOpeneBox01");
		s23BoxOpened.SetActive (false);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
	}

	/// <summary>
	/// Gets the knob boundary.
	/// </summary>
	/// <returns>The knob boundary.</returns>
	/// <param name="obj">Object.</param>
	public BoxCollider2D[] getKnobBoundary (GameObject obj)
	{
		BoxCollider2D[] arr;
		// Knobs 0–3 get path pairs 0–1, 2–3, 4–5 and 6–7. Knob 4 gets 8–10, and knob 5 is moved
		// from 10 to 11 so it gets 11–13. An object not in knobArr yields -2, which is out of
		// range.
		int index = System.Array.IndexOf (knobArr, obj) * 2;
		if (index < 8) {
			arr = new BoxCollider2D[2];
			arr [0] = pathColldrArr [index];
			arr [1] = pathColldrArr [index + 1];
		} else {
			if (index == 10) {
				index++;
			}
			arr = new BoxCollider2D[3];
			arr [0] = pathColldrArr [index];
			arr [1] = pathColldrArr [index + 1];
			arr [2] = pathColldrArr [index + 2];
		}
		return arr;
	}

	/// <summary>
	/// Checks the game complete.
	/// </summary>
	public void checkGameComplete ()
	{
		bool cmplt = true;
		for (int i = 0; i < knobArr.Length; i++) {
			// Each knob must lie within convertWidth(0.10) and convertHeight(0.10) of its target;
			// for knob 0, x passes when |x − convertWidth(−0.900)| is at most convertWidth(0.10).
			if (Mathf.Abs (knobArr [i].transform.position.x - spriteResolver.convertWidth (knobPosArr [i, 0])) > spriteResolver.convertWidth (0.10f)
			    || Mathf.Abs (knobArr [i].transform.position.y - spriteResolver.convertHeight (knobPosArr [i, 1])) > spriteResolver.convertHeight (0.10f)) {
				print ("Valid: " + i);
				cmplt = false;
				break;
			}
		}
		if (cmplt) {
			showBoxOpen ();
		}
	}

	/// <summary>
	/// Shows the box open.
	/// </summary>
	void showBoxOpen ()
	{
		for (int i = 0; i < knobArr.Length; i++) {
			// Disabling the knob colliders stops any further presses and drags.
			knobArr [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		sceneController.ResetBackbtn (false);
		iTween.FadeTo (toOpeneBox01, iTween.Hash ("alpha", 0f, "time", 2f, "includechildren", true, 
			"oncomplete", "showDoorOpencomplete", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Shows the door opencomplete.
	/// </summary>
	public void showDoorOpencomplete ()
	{
		sceneController.ResetBackbtn (true);
		sceneController.hideShowBackbtn (false);
		StartCoroutine (openBox ());
	}

	/// <summary>
	/// Opens the box.
	/// </summary>
	/// <returns>The box.</returns>
	IEnumerator openBox ()
	{
		yield return new WaitForSeconds (1f);
		GameController.controller.playSound ("BoxOpen");
		s23BoxClosed.SetActive (false);
		s23BoxOpened.SetActive (true);
		s23key.SetActive (true);
		sceneController.hideShowBackbtn (true);
		sceneController.hideCurrentPopup ();
	}
}
