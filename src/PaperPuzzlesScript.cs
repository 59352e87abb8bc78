/*
 * Lays out a twelve-piece paper puzzle: Start records each piece's solved position, size and
 * renderer, then scatters the pieces by swapping their positions. changeSortingOrder lifts a
 * grabbed piece above the rest, and checkPaper snaps it home when it is dropped near its solved
 * spot. The list itself is never reordered, so an IndexOf result indexes the matching slot of
 * every array.
 */
using UnityEngine;
using System.Collections.Generic;

public class PaperPuzzlesScript : MonoBehaviour {
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	/// <summary>
	/// Counts the pieces snapped into place by checkPaper.
	/// </summary>
	private int paperVr = 0; 
	private List<GameObject> paperPuzzlesArr = new List<GameObject> ();
	private Vector2[] paperPuzzlePos = new Vector2[12];
	private Vector2[] paperPuzzleSize = new Vector2[12];
	private SpriteRenderer[] paperSprieArr = new SpriteRenderer[12];

	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver();
		for(int i=0; i<12; i++){
			paperPuzzlesArr.Add(sceneController.getGameObject("PuzzlePaperBit" + (i+1)));
			paperPuzzlePos[i] = paperPuzzlesArr[i].transform.position;
			paperPuzzleSize[i] = paperPuzzlesArr[i].GetComponent<SpriteRenderer>().bounds.size;
			paperSprieArr[i] = paperPuzzlesArr[i].GetComponent<SpriteRenderer>();
		}
		// Runs after the positions are recorded, so paperPuzzlePos keeps the solved positions.
		shuffleArray(paperPuzzlesArr);
	}

	/// <summary>
	/// obj must be a piece from the list that is not yet placed, because placed pieces have a null
	/// renderer slot.
	/// </summary>
	public Vector2 changeSortingOrder(GameObject obj){
		int i = paperPuzzlesArr.IndexOf(obj);
		for (int a = 0; a < paperSprieArr.Length; a++){
			if (paperSprieArr[a] != null) {paperSprieArr[a].sortingOrder = 2;}
		}
		paperSprieArr[i].sortingOrder = 3;
		return paperPuzzleSize[i];
	}

	public void checkPaper(GameObject obj){
		int i = paperPuzzlesArr.IndexOf(obj);
		if(Mathf.Abs(obj.transform.position.x - paperPuzzlePos[i].x)<spriteResolver.convertWidth (0.3f) 
		 && Mathf.Abs(obj.transform.position.y - paperPuzzlePos[i].y)<spriteResolver.convertHeight (0.3f)) 
		 { 
			obj.GetComponent<BoxCollider2D>().enabled = false;
			obj.transform.position = paperPuzzlePos[i];
			paperSprieArr[i].sortingOrder = 1;
			// Nulling the slot stops changeSortingOrder from lifting a placed piece again.
			paperSprieArr[i] = null;
			paperVr++;
		}
	}

	void shuffleArray(List<GameObject> ar) {
		// Swaps positions Fisher–Yates style. Each new position is clamped using that piece's own
		// size, so its sprite stays inside the play band.
		for (int i = ar.Count - 1; i > 0; i--) {
			int rnd = Random.Range (0, i + 1);
			Vector2 temp = new Vector2 (Mathf.Clamp (ar [rnd].transform.position.x, paperPuzzleSize [i].x / 2f - spriteResolver.convertWidth (1.65f), spriteResolver.convertWidth (1.5f) - paperPuzzleSize [i].x / 2),
			                           Mathf.Clamp (ar [rnd].transform.position.y, paperPuzzleSize [i].y / 2f - spriteResolver.convertHeight (0.9f), spriteResolver.convertHeight (1.1f) - paperPuzzleSize [i].y / 2));
			ar [rnd].transform.position = new Vector2 (Mathf.Clamp (ar [i].transform.position.x, paperPuzzleSize [rnd].x / 2f - spriteResolver.convertWidth (1.65f), spriteResolver.convertWidth (1.5f) - paperPuzzleSize [rnd].x / 2),
			                          Mathf.Clamp (ar [i].transform.position.y, paperPuzzleSize [rnd].y / 2f - spriteResolver.convertHeight (0.9f), spriteResolver.convertHeight (1.1f) - paperPuzzleSize [rnd].y / 2));
			ar [i].transform.position = temp;
		}
	}
}
