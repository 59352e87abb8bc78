using UnityEngine;

/// <summary>
/// Script to Handle S- 22 Knob Box
/// Only for Scene -22
/// </summary>
public class KnobBoxScript : MonoBehaviour {

	private SceneController sceneController;
	private InventoryScript invScript;
	private GameObject toOpeneBox02;

	// Use this for initialization
	void Start()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript ();

		toOpeneBox02 = sceneController.getGameObject ("ToOpeneBox02");
	}

	void OnMouseDown()
	{
		// The "YellowBrickToInv" item swaps this knob for the box-opening object and is used up.
		if(invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name == "YellowBrickToInv")
		{
			this.gameObject.SetActive (false);
			toOpeneBox02.SetActive (true);
			invScript.RemoveFromInventory (invScript.GetSelectedInv ());
		}
	}
}
