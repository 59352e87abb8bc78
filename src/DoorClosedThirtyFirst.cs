/*
 * Clicking the closed door hides it, marks the level complete through the camera's
 * SceneController, and activates the object named OpenDoor in its place.
 */
using UnityEngine;

public class DoorClosedThirtyFirst : MonoBehaviour
{
		private SceneController sceneController;

		private string[,] diffTextureArr = new string[,]{
				{ "LeftLever", "RightLever" }
		};
	
		// Use this for initialization
		void Start ()
		{
				sceneController = Camera.main.GetComponent<SceneController> ();
		}

		void OnMouseDown ()
		{
				gameObject.SetActive (false);

				sceneController.setLevelComplete ();
				sceneController.getGameObject ("OpenDoor").SetActive (true);
		}

}
