/*
 * A click on a hidden item hands it to the HiddenObjectsScript on "Bg" for removal, but only while
 * no popup is open.
 */
using UnityEngine;

public class HiddenObject : MonoBehaviour {

	private SceneController sceneController;
	private HiddenObjectsScript hiddenObjectsScript;
	
	// Use this for initialization
	void Start () {

		sceneController = Camera.main.GetComponent<SceneController>();
		hiddenObjectsScript = sceneController.getGameObject("Bg").GetComponent<HiddenObjectsScript>();
	}

	void OnMouseDown()
	{
		if(!sceneController.isPopupSet())
		{
			hiddenObjectsScript.RemoveHiddenObj(gameObject);
		}
	}
}
