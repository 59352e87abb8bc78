/*
 * Runs a five-brick press-order puzzle. Each press shows that brick's sprite and adds its index to
 * brickOrderArr. After the fifth press, a coroutine waits one second and then compares the order
 * with 0 to 4. A match turns off every brick collider and shows the brick space and the coin. A
 * mismatch hides all sprites and clears the order, so the player starts over.
 */
using UnityEngine;
using System.Collections;

public class BricksScript : MonoBehaviour
{

	SceneController sceneController;
	/// <summary>
	/// Counts the bricks pressed in this attempt and is also the next free slot in brickOrderArr,
	/// so it stays between 0 and 5.
	/// </summary>
	int brickVr;

	GameObject brickSpace;
	GameObject coinInBrick;

	GameObject[] bricksArr =  new GameObject[5];
	SpriteRenderer[] brickSprieArr =  new SpriteRenderer[5];
	int[] brickOrderArr = new int[]{ -1, -1, -1, -1, -1};
	int[] brickCrctOrderArr = new int[]{ 0, 1, 2, 3, 4};

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();

		for (int i = 0; i < bricksArr.Length; i++) {
		
			bricksArr [i] = sceneController.getGameObject ("Brick" + (i + 1));
			brickSprieArr [i] = bricksArr [i].GetComponent <SpriteRenderer> ();
			brickSprieArr [i].enabled = false;
		}

		brickSpace = sceneController.getGameObject ("BrickSpace");
		coinInBrick = sceneController.getGameObject ("CoinInBrick");
		brickSpace.SetActive (false);
	}

	public void setBrick (GameObject obj)
	{

		// IndexOf turns the clicked object into its slot, 0 to 4. The sprite's enabled flag marks
		// a brick as already pressed in this attempt.
		int objVr = System.Array.IndexOf (bricksArr, obj);
		if (brickSprieArr [objVr].enabled == false) {

			brickSprieArr [objVr].enabled = true;
			brickOrderArr [brickVr] = objVr;
			brickVr++;
		} else {
			// A brick already pressed starts no second check.
			return;
		}


		// For example, pressing Brick1 through Brick5 in order fills brickOrderArr with 0,1,2,3,4,
		// which matches brickCrctOrderArr.
		if (brickVr == 5) {
			StartCoroutine (checkBrickComplete ());
		}

	}

	IEnumerator checkBrickComplete ()
	{

		// The wait keeps the fifth brick visible before a wrong order clears everything.
		yield return new WaitForSeconds (1);
		bool brickcmplt = true;
		for (int i = 0; i < brickOrderArr.Length; i++) {
			
			if (brickOrderArr [i] != brickCrctOrderArr [i]) {
				brickcmplt = false;
			}
		}

		if (brickcmplt) {

			for (int i = 0; i < bricksArr.Length; i++) {
				
				bricksArr [i].GetComponent <BoxCollider2D> ().enabled = false;
			}
			brickSpace.SetActive (true);
			coinInBrick.SetActive (true);
			GameController.controller.playSound ("SculptureGemFound");
		} else {
			for (int i = 0; i < brickSprieArr.Length; i++) {
				brickSprieArr [i].enabled = false;
				brickOrderArr [i] = -1;
			}
			brickVr = 0;
		}
	}
}
