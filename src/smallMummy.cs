/*
 * Clicking this object while no popup is open shows the MummyBg popup and, if its S30MummyScript
 * reports gems set, has it show them.
 */
using UnityEngine;

public class smallMummy : MonoBehaviour
{
		private SceneController sceneController;
		private S30MummyScript s30MummyScript;
	
		// Use this for initialization
		void Start ()
		{
				sceneController = Camera.main.GetComponent<SceneController> ();
				s30MummyScript = sceneController.getGameObject ("MummyBg").GetComponent<S30MummyScript> ();
		}

		void OnMouseDown ()
		{
				if (!sceneController.isPopupSet ()) {
						sceneController.showPopup ("MummyBg");
						if (s30MummyScript.getGemSet ()) {
								s30MummyScript.showGems ();
						}
				}
		}
}
