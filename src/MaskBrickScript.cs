/*
 * Runs a brick-toggle puzzle over Brick16 to Brick23. Each click on a brick flips the visibility
 * of one or two brick sprites. When all eight are hidden, S8Key is shown and clicks are no longer
 * read. Update finds the clicked object with a 2D raycast, maps it to a brick index and calls
 * resetBrick by a fixed rule.
 */
using UnityEngine;

public class MaskBrickScript : MonoBehaviour
{
	private SceneController sceneController;
	private InventoryScript invScript;
	private GameObject doorOpened;
	private smallDoorArea smallDrArea;

	private GameObject[] bricksArr = new GameObject[8];
	private SpriteRenderer[] brickSprtsArr = new SpriteRenderer[8];

	private GameObject s8Key;

	private bool brickSet = true;
	private int stonevr ;

	// Use this for initialization
	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();

		for(int i = 0 ; i < bricksArr.Length ; i++){
			bricksArr[i] = sceneController.getGameObject("Brick" + (i + 16));
			brickSprtsArr[i] = bricksArr[i].GetComponent<SpriteRenderer>();
			if(i == 1 || i == 4 || i == 7){
				brickSprtsArr[i].enabled = false;
			}
		}

		s8Key = sceneController.getGameObject ("S8Key");
	}

	// Update is called once per frame
	void Update ()
	{
		if(brickSet){
			if (Input.GetMouseButtonDown(0))
			{
				GameObject obj = getTouchObject(Input.mousePosition);
				
				print ("obj: " + obj + " : " + System.Array.IndexOf(bricksArr , obj));
				int indx = System.Array.IndexOf(bricksArr , obj);
				// Example: starting with bricks {1, 4, 7} hidden, clicking brick 0 flips 0 and 7,
				// which leaves {0, 1, 4} hidden. Bricks 1 and 2 flip themselves and the next
				// brick, 3, 4 and 6 flip only the one before, and 5 and 7 flip themselves and the
				// one before.
				if(obj != null && indx > -1){
					if(indx == 0){
						resetBrick(indx);
						resetBrick(bricksArr.Length - 1);
					}else if(indx == 1 || indx == 2){
						resetBrick(indx);
						resetBrick(indx + 1);
					}else if(indx == 3 || indx == 4 || indx == 6 || indx == 9){
						resetBrick(indx - 1);
					}else{
						resetBrick(indx);
						resetBrick(indx - 1);
					}
					GameController.controller.playSound("BrickPushInside");
					checkComplete();
				}
			}
		}
	}

	void checkComplete(){
		bool complete = true;

		for(int i = 0 ; i < bricksArr.Length ; i++){
			if(brickSprtsArr[i].enabled == true){
				complete = false;
			}
		}
		
		if(complete == true){
			brickSet = false;
			s8Key.SetActive(true);
			GameController.controller.playSound("StoneHighlight");
		}

	}

	void resetBrick(int indx){
		print ("resetBrick: " + indx);
		brickSprtsArr[indx].enabled = !brickSprtsArr[indx].enabled;
	}

	GameObject getTouchObject(Vector2 pos){
		Vector3 getPos = Camera.main.ScreenToWorldPoint (pos);
		Vector2 pos2d = new Vector2( getPos.x , getPos.y );
		// A ray with zero direction returns the collider under the point; with no hit, the method
		// returns null.
		RaycastHit2D hit = Physics2D.Raycast(pos2d, Vector2.zero);
		if (hit) {
			return hit.transform.gameObject;
		}
		return null;
	}
}
