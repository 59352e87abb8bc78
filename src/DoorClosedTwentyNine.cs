/*
 * Opens the closed door once Key1Inv is used on it: the key is consumed, the level is marked
 * complete, and this object is swapped for DoorOpened.
 */
using UnityEngine;

public class DoorClosedTwentyNine : MonoBehaviour {

	private SceneController sceneController;
	private InventoryScript invScript;
	private GameObject doorOpened;


	/// <summary>
	/// Each row pairs an object name with a second sprite name, and the whole table is handed to
	/// the scene controller in Start.
	/// </summary>
	private string[,] diffTextureArr=new string[,]{
		{"Lock02Opened","Lock02Opened02"},		
		{"BGForZooming1","BGForZooming"},
		{"OpenedCompartement","OpenedCopartement"}
	};

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();		
		invScript= sceneController.getInventoryScript();
		doorOpened= sceneController.getGameObject("DoorOpened");
		sceneController.setSceneDiffSprites(diffTextureArr);
	}

	void OnMouseDown(){
		if(invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name== "Key1Inv" ){
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			sceneController.setLevelComplete();
			doorOpened.SetActive(true);
			gameObject.SetActive(false);
		}		
	}
}
