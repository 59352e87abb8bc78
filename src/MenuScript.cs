/*
 * Marks its object to survive scene loads and does nothing else.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad (this);
	}

}
