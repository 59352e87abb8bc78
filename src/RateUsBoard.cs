/*
 * On a tap, opens the app's market page, records that rating was offered and hides the board.
 */
using UnityEngine;

public class RateUsBoard : MonoBehaviour {

	void OnMouseDown () {
		Application.OpenURL ("market://details?id=com.example.roomescapegame&hl=en");
		GameController.controller.setrateUsSet ();
		gameObject.SetActive (false);
	}
}
