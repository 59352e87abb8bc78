/*
 * A loader that persists across scenes. It loads a scene by name asynchronously in a coroutine and
 * hides itself when the load is done. showAnim and showAnimcomplete chain through iTween's
 * oncomplete, fading the "Loading" child between alpha 0 and 1 every 0.7 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingSceneScript : MonoBehaviour {
	private GameObject loading;
	private float alphaVr=1;
	private bool tweenEnbl=true;
	
	void Awake () {
		DontDestroyOnLoad (this);
	}

	void Start () {
		loading = gameObject.transform.FindChild ("Loading").gameObject;
		// The loader starts hidden.
		gameObject.SetActive (false);
	}

	public void loadLevel (string level) {
		StartCoroutine (showLoading(level));
	}

	IEnumerator showLoading(string level) {
		AsyncOperation async = Application.LoadLevelAsync(level);

		// Waits one frame per check until the load finishes.
		while (!async.isDone)
		{
			yield return 0;
		}
		gameObject.SetActive (false);
		Debug.Log("Loading complete");
	}

	private void showAnim () {
		if (alphaVr == 1) {
			alphaVr = 0;
		} else {
			alphaVr = 1;
		}
		iTween.FadeTo(loading,iTween.Hash("alpha",alphaVr,"time",.7f,
		                                   "oncomplete","showAnimcomplete","oncompletetarget",gameObject));
		if (!tweenEnbl) {
			loading.GetComponent<iTween>().enabled = true;
			tweenEnbl = true;
		}
	}

	public void showAnimcomplete () {
		showAnim ();
	}

}
