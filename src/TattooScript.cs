/*
 * Runs a 7×7 colour-tile swap puzzle. Start gathers 49 tiles, lays them on a grid, builds the
 * target pattern and shuffles. Update lets the player select one tile, then a second to swap with
 * it. colorObjArr keeps tile slot k at grid cell k, and each swap compares the list with validArr.
 * A full match stops input, removes the paper hint, fades the puzzle and opens the hand to show
 * the yellow brick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// S23 tattoo script.
/// </summary>
public class TattooScript : MonoBehaviour
{
	SceneController sceneController;
	InventoryScript invScript;
	SpriteResolver spriteResolver;
	GameObject tattoo;
	GameObject handOpened;
	GameObject handClossed;
	GameObject yellowBrickInHand;
	GameObject selectedObj;
	GameObject smallTatoo;
	GameObject iconGlow;
	GameObject paperHintInv;
	string[] colorArr = { "Iconblue", "Icongreen", "IconRed", "IconViolet", "Iconyellow" };
	/// <summary>
	/// Tile counts per colour, in colorArr order: 20+12+12+1+4 = 49, one per grid cell and per
	/// validArr entry.
	/// </summary>
	int[] colorLngth = { 20, 12, 12, 1, 4 };
	string[] validArr = new string[49];
	List<GameObject> colorObjArr = new List<GameObject> ();
	bool swapEnable = true;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		invScript = sceneController.getInventoryScript ();
		spriteResolver = sceneController.getSpriteResolver ();
		tattoo = gameObject;
		GameObject obj;
		int index;
		string str = string.Empty;
		for (int p = 0; p < colorLngth.Length; p++) {
			for (int q = 0; q < colorLngth [p]; q++) {
				obj = sceneController.getGameObject (colorArr [p] + (q + 1));
				colorObjArr.Add (obj);
				index = colorObjArr.IndexOf (obj);
				// Slot k goes to column k % 7 and row k / 7. Slot 10 lands at x = −1.19 + 3·0.310
				// = −0.26 and y = 1.10 − 0.35 = 0.75 before scaling.
				obj.transform.position = new Vector2 (spriteResolver.convertWidth (-1.19f + index % 7 * 0.310f), spriteResolver.convertHeight (1.10f - index / 7 * 0.35f));
			}
		}

		for (int i = 0; i < validArr.Length; i++) {
			// Cases are tested in order: yellow corners, violet centre, red middle row and column,
			// blue rows and columns 2 and 4, green otherwise. This gives 4, 1, 12, 20 and 12
			// cells, matching colorLngth.
			if (i == 0 || i == 6 || i == 42 || i == 48) {
				validArr [i] = "Iconyellow";
			} else if (i == 24) {
				validArr [i] = "IconViolet";
			} else if (i % 7 == 3 || i / 7 == 3) {
				validArr [i] = "IconRed";
			} else if (i % 7 == 2 || i / 7 == 2 || i % 7 == 4 || i / 7 == 4) {
				validArr [i] = "Iconblue";
			} else {
				validArr [i] = "Icongreen";
			}
		}

		// Runs after layout because the shuffle swaps positions along with list entries.
		shuffleArray (colorObjArr);
		handClossed = sceneController.getGameObject ("Hand1");
		handOpened = sceneController.getGameObject ("Hand2");
		yellowBrickInHand = sceneController.getGameObject ("YellowBrickInHand");
		smallTatoo = sceneController.getGameObject ("smallTatoo");
		iconGlow = sceneController.getGameObject ("IconGlow");
		paperHintInv = sceneController.getGameObject ("PaperHintToInv");
		handOpened.SetActive (false);
		yellowBrickInHand.SetActive (false);
		iconGlow.SetActive (false);
		// Registers the popup names opened by smallTatoo, TatooHint and S23BoxClosed.
		sceneController.addPopups (new string[]{ "S23PuzzleBg", "S23HintBg", "ToOpeneBox01","S23Hint" });
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		if (swapEnable && Input.GetMouseButtonDown (0)) {
			GameObject obj = getTouchObject (Input.mousePosition);
			if (obj != null && colorObjArr.IndexOf (obj) > -1) {
				// A first tap marks a tile and moves the glow onto it; a second tap swaps with it.
				// Tapping the marked tile again swaps it with itself, which only clears the mark.
				if (selectedObj == null) {
					selectedObj = obj;
					iconGlow.transform.position = obj.transform.position;
					iconGlow.SetActive (true);
					GameController.controller.playSound ("PieceChange");
				} else {
					swapImages (obj, selectedObj);
				}
			}
		}
	}

	/// <summary>
	/// Swaps the images.
	/// </summary>
	/// <param name="obj1">Object1.</param>
	/// <param name="obj2">Object2.</param>
	void swapImages (GameObject obj1, GameObject obj2)
	{
		GameController.controller.playSound ("ButtonClick");
		Vector2 pos = obj1.transform.position;
		obj1.transform.position = obj2.transform.position;
		obj2.transform.position = pos;
		int indx = colorObjArr.IndexOf (obj2);
		int indx1 = colorObjArr.IndexOf (obj1);
		colorObjArr [indx1] = obj2;
		colorObjArr [indx] = obj1;
		selectedObj = null;
		iconGlow.SetActive (false);
		checkGameComplete ();
	}

	/// <summary>
	/// Checks the game complete.
	/// </summary>
	void checkGameComplete ()
	{
		bool complete = true;
		for (int i = 0; i < colorObjArr.Count; i++) {
			// Substring match: a tile named Iconblue13 satisfies the Iconblue target.
			if (!colorObjArr [i].name.Contains (validArr [i])) {
				print ("colorObjArr: " + colorObjArr [i].name + " : " + validArr [i]);
				complete = false;
				print ("gameComplete: " + complete + " : " + i);
				break;
			}
		}
		if (complete) {
			showYellowBrick ();
		}
	}

	/// <summary>
	/// Shows the yellow brick.
	/// </summary>
	void showYellowBrick ()
	{
		// Input stays off from here on, so taps during and after the fade are ignored.
		swapEnable = false;
		invScript.RemoveFromInventory (paperHintInv);
		sceneController.ResetBackbtn (false);
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0f, "time", 2f, "includechildren", true, 
			"oncomplete", "showDoorOpencomplete", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Shows the door opencomplete.
	/// </summary>
	public void showDoorOpencomplete ()
	{
		sceneController.ResetBackbtn (true);
		sceneController.hideShowBackbtn (false);
		StartCoroutine (openHand ());
	}

	/// <summary>
	/// Opens the hand.
	/// </summary>
	/// <returns>The hand.</returns>
	IEnumerator openHand ()
	{
		yield return new WaitForSeconds (1f);
		GameController.controller.playSound ("SymbolClueFound");
		smallTatoo.SetActive (false);
		handClossed.SetActive (false);
		handOpened.SetActive (true);
		yellowBrickInHand.SetActive (true);
		sceneController.hideShowBackbtn (true);
		sceneController.hideCurrentPopup ();
	}

	/// <summary>
	/// Gets the touch object.
	/// </summary>
	/// <returns>The touch object.</returns>
	/// <param name="pos">Position.</param>
	GameObject getTouchObject (Vector2 pos)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint (pos);
		Vector2 touchPos = new Vector2 (wp.x, wp.y);
		RaycastHit2D hit = Physics2D.Raycast (touchPos, Vector2.zero);
		if (hit) {
			return hit.transform.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Shuffles the array.
	/// </summary>
	/// <param name="ar">Ar.</param>
	static void shuffleArray (List<GameObject> ar)
	{
		for (int i = ar.Count - 1; i > 0; i--) {
			int rnd = UnityEngine.Random.Range (0, i + 1);
			GameObject tmp = ar [rnd];
			ar [rnd] = ar [i];
			ar [i] = tmp;
			// Positions swap too, so both slots still sit at their own grid cells.
			Vector2 pos = ar [rnd].transform.position;
			ar [rnd].transform.position = tmp.transform.position;
			tmp.transform.position = pos;
		}
	}
}
