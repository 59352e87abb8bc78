/*
 * Opens a store listing page when this object is clicked.
 */
using UnityEngine;

public class HouseOnTreeScript : MonoBehaviour {

	void OnMouseDown () {
		Application.OpenURL("market://details?id=com.galsavel.EscapeGameHouseonTreeAdventureFree&hl=en");
	}
}
