/*
 * Forwards a click on this sculpture part to setFrame on the SculpturesScript attached to
 * S19ActivityBg2.
 */
using UnityEngine;

public class SculpturePartScript : MonoBehaviour
{
	private SceneController sceneController;
	private SculpturesScript sculpturesScript;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		sculpturesScript = sceneController.getGameObject ("S19ActivityBg2").GetComponent<SculpturesScript>();
	}

	void OnMouseDown() {
		sculpturesScript.setFrame (gameObject);
	}

}
