/*
 * Registers the lock's inventory item and the BgForLock popup at start, then opens that popup when
 * the lock is clicked while no popup is showing.
 */
using UnityEngine;

public class LockOnStageScript : MonoBehaviour
{
	private SceneController sceneController;
	private InventoryScript invScript;

	private GameObject lockToInv;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();

		invScript = sceneController.getInventoryScript();
		lockToInv = sceneController.getGameObject ("LockToInv");
		invScript.addInvObject (lockToInv);

		sceneController.addPopups (new string[]{"BgForLock"});
	}

	void OnMouseDown(){
		if (!sceneController.isPopupSet ()) {
			sceneController.showPopup ("BgForLock");
		}
	}
}
