/*
 * Runs a stone-pressing puzzle that starts once the coin is placed. Each click on an unlit stone
 * lights it and adds its index to the press order. After six presses, a coroutine compares that
 * order with validOrderArr. A match fades the popup out and opens the door through
 * S24DorframeScript; a mismatch clears the lights so the player can retry.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Coin onhead.
/// </summary>
public class CoinOnhead : MonoBehaviour
{
	SceneController sceneController;
	InventoryScript invScript;
	SpriteRenderer coinrndr;
	S24DorframeScript s24DorframeScript;
	GameObject[] stoneArr = new GameObject[6];
	SpriteRenderer[] stoneSprtArr = new SpriteRenderer[6];
	int[] stoneOrderArr = new int[6];
	/// <summary>
	/// Expected press order as stoneArr indices; pressing StonePressEffect5 first stores index 4,
	/// which matches the first entry.
	/// </summary>
	int[] validOrderArr = { 4, 1, 5, 2, 3, 0 };
	GameObject toHideStones;
	bool coinSet;
	/// <summary>
	/// Stones pressed in the current attempt, 0 to 6, and also the next free slot in stoneOrderArr.
	/// </summary>
	int clickedVr;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController> ();
		invScript = sceneController.getInventoryScript ();
		coinrndr = gameObject.GetComponent<SpriteRenderer> ();
		toHideStones = sceneController.getGameObject ("ToHideStones");
		s24DorframeScript = sceneController.getGameObject ("doorframe").GetComponent<S24DorframeScript> ();
		for (int i = 0; i < stoneArr.Length; i++) {
			stoneArr [i] = sceneController.getGameObject ("StonePressEffect" + (i + 1));
			stoneSprtArr [i] = stoneArr [i].GetComponent<SpriteRenderer> ();
			stoneSprtArr [i].enabled = false;
		}
		coinrndr.enabled = false;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && coinSet) {
			
			GameObject obj = getTouchObject (Input.mousePosition);
			print ("obj: " + obj + " : " + System.Array.IndexOf (stoneArr, obj));
			int indx = System.Array.IndexOf (stoneArr, obj);
			// A lit sprite blocks a second press of the same stone. The count check rejects
			// presses during the half-second check and after a solve, because the count stays at
			// six.
			if (obj != null && indx > -1 && clickedVr < 6 && !stoneSprtArr [indx].enabled) {
				GameController.controller.playSound ("ButtonClick");
				stoneSprtArr [indx].enabled = true;
				stoneOrderArr [clickedVr] = indx;
				clickedVr++;
				if (clickedVr == 6) {
					StartCoroutine (checkComplete ());
				}
			}
		}
	}

	/// <summary>
	/// Checks the complete.
	/// </summary>
	/// <returns>The complete.</returns>
	IEnumerator checkComplete ()
	{
		yield return new WaitForSeconds (0.5f);
		bool cmplt = true;
		for (int i = 0; i < stoneOrderArr.Length; i++) {
			if (stoneOrderArr [i] != validOrderArr [i]) {
				print ("stoneOrderArr: " + stoneOrderArr [i] + " : " + validOrderArr [i]);
				cmplt = false;
				break;
			}
		}
		if (cmplt) {
			sceneController.ResetBackbtn (false);
			s24DorframeScript.showstoneGlow ();
			// iTween calls showDoorOpencomplete on this object by name when the fade ends, so that
			// method must stay public under that name.
			iTween.FadeTo (transform.parent.gameObject, iTween.Hash ("alpha", 0f, "time", 2f, "delay", 2f, "includechildren", true, 
				"oncomplete", "showDoorOpencomplete", "oncompletetarget", gameObject));
		} else {
			for (int j = 0; j < stoneSprtArr.Length; j++) {
				stoneSprtArr [j].enabled = false;
			}
			// Old entries in stoneOrderArr are simply overwritten by the next attempt.
			clickedVr = 0;
		}
	}

	/// <summary>
	/// Shows the door opencomplete.
	/// </summary>
	public void showDoorOpencomplete ()
	{
		sceneController.ResetBackbtn (true);
		// Restores full alpha at once so the faded objects are opaque again before the popup
		// hides.
		iTween.FadeUpdate (transform.parent.gameObject, iTween.Hash ("alpha", 1f, "time", 0f));
		sceneController.hideCurrentPopup ();
		s24DorframeScript.showDoorOpen ();
	}

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// Only CoinInv arms the puzzle; coinSet is never cleared afterwards.
		if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "CoinInv") {
			coinrndr.enabled = true;
			coinSet = true;
			toHideStones.SetActive (false);
			invScript.RemoveFromInventory (invScript.GetSelectedInv ());
		}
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
}
