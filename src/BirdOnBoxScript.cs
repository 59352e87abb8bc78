/*
 * Places the two collected birds onto the opened gem box. Each instance starts with its sprite
 * hidden and the object inactive. A click with the matching bird item selected shows the sprite,
 * consumes the item and reports to GemBoxScript, which opens the compartment after two placements.
 */
using UnityEngine;

public class BirdOnBoxScript : MonoBehaviour {

	private SceneController sceneController;
	private InventoryScript invScript;	
	private GemBoxScript gemBoxScript;
	private SpriteRenderer birdsprt;

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();	
		gemBoxScript= sceneController.getGameObject("S28BoxBg1").GetComponent<GemBoxScript>();
		invScript= sceneController.getInventoryScript();
		birdsprt= gameObject.GetComponent<SpriteRenderer>();
		birdsprt.enabled=false;
		gameObject.SetActive(false);
	}

	void OnMouseDown(){
		// The object's own name decides which bird item it accepts, so one script serves both
		// BirdOnBox1 and BirdOnBox2.
		if(gameObject.name== "BirdOnBox1" &&  invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name== "BirdInv1" ){
			birdsprt.enabled=true;
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			gemBoxScript.checkBirdComplete();
		}
		if(gameObject.name== "BirdOnBox2" &&  invScript.GetSelectedInv()!=null && invScript.GetSelectedInv().name== "BirdInv2" ){
			birdsprt.enabled=true;
			invScript.RemoveFromInventory(invScript.GetSelectedInv());
			gemBoxScript.checkBirdComplete();
		}		
	}
}
