/*
 * Accepts the three stone items on the closed door. Each matching item shows its StoneOnDoor slot,
 * is consumed and is counted. The third placement completes the level, shows the open door, hides
 * the slots, tells smallDoorArea the door is open and deactivates this object.
 */
using UnityEngine;

public class S28DoorClossed : MonoBehaviour {

	private SceneController sceneController;
	private InventoryScript invScript;
	private GameObject doorOpened;
	private GameObject[] stoneArr=new GameObject[3];
	private smallDoorArea smallDrArea;
	private int stonevr;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();		
		invScript= sceneController.getInventoryScript();
		doorOpened= sceneController.getGameObject("DoorOpened");
		doorOpened.SetActive(false);
		smallDrArea= sceneController.getGameObject("smallDoorArea").GetComponent<smallDoorArea>();
		for (int i=0; i < stoneArr.Length; i++) {
			stoneArr[i]= sceneController.getGameObject("StoneOnDoor"+(i+1));
			stoneArr[i].SetActive(false);
		}
	}

	void OnMouseDown(){
		// StoneInv1 to StoneInv3 map to slots 0 to 2 in order.
		if(invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name== "StoneInv1" ){
			stoneArr[0].SetActive(true);
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			stonevr++;
			GameController.controller.playSound("MonkeyPlace");
		}
		if(invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name== "StoneInv2" ){
			stoneArr[1].SetActive(true);
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			stonevr++;
			GameController.controller.playSound("MonkeyPlace");
		}
		if(invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name== "StoneInv3" ){
			stoneArr[2].SetActive(true);
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			stonevr++;
			GameController.controller.playSound("MonkeyPlace");
		}
		// The count is tested after all three checks, so the click that places the third stone
		// also opens the door. openDoor arms smallDoorArea so that its next click leaves the
		// scene.
		if(stonevr==3){
				sceneController.setLevelComplete();
				doorOpened.SetActive(true);
			for (int i=0; i < stoneArr.Length; i++) {
				stoneArr[i].SetActive(false);
			}
			smallDrArea.openDoor();
				gameObject.SetActive(false);
		}	
	}
}
