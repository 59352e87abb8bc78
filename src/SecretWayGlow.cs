/*
 * A click on the glowing passage, while no popup is open, hides the arrow, shows the opened
 * passage and stops TableMirrorsScript from taking further mirror clicks in its Update. The opened
 * passage starts hidden.
 */
using UnityEngine;

public class SecretWayGlow : MonoBehaviour {

	private SceneController sceneController;
	private GameObject secreteWayOpened;
	private TableMirrorsScript tableMirrorsScript;
	private GameObject arrow;

	// Use this for initialization
	void Start () {

		sceneController = Camera.main.GetComponent<SceneController>();

		secreteWayOpened = sceneController.getGameObject("SecreteWayOpened");
		arrow = sceneController.getGameObject("Arrow");
		tableMirrorsScript = sceneController.getGameObject("TableMirrorGroup").GetComponent<TableMirrorsScript>();
		secreteWayOpened.SetActive(false);
	
	}

	void OnMouseDown()
	{
		if(!sceneController.isPopupSet())
		{
			arrow.SetActive(false);
			secreteWayOpened.SetActive(true);
			tableMirrorsScript.setMirrorComplete();
		}
	}
}
