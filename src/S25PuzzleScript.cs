/*
 * Runs a two-part swap puzzle on twelve symbol objects, Symbol1 to Symbol12, split into two sets
 * of six. smallPuzzle opens the popup and calls initSymbols to pick set 1 or 2, which shows only
 * that set's symbols. The player clicks one symbol to select it and another to swap the two; after
 * each swap the set is checked against its solution order. When both sets are solved, the popup
 * closes and GlobeScript.moveGlobe runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class S25PuzzleScript : MonoBehaviour {
	
	SceneController sceneController;
	

	InventoryScript invScript;
	GlobeScript globeScript;


	int gameVr = 0;

	GameObject globe1;
	GameObject symboGlow;

	GameObject selectedObj;

	bool game1Complete = false;
	bool game2Complete = false;
	bool puzzleComplete = false;

	GameObject s25PaperHintInv1;

	/// <summary>
	/// All twelve symbols in name order; index i holds Symbol(i+1).
	/// </summary>
	List<GameObject> symbolObjArr = new List<GameObject> ();

	GameObject[] symbol1Arr = new GameObject[6];
	GameObject[] symbol2Arr = new GameObject[6];
	GameObject[] symbolArr = new GameObject[6];

	/// <summary>
	/// Solution for each slot as zero-based symbol indices; the two arrays together hold 0 to 11
	/// once each, so every symbol belongs to exactly one set.
	/// </summary>
	int[] valid1Arr = new int[] { 11, 9, 7, 3, 1, 5};
	int[] valid2Arr = new int[] { 6, 4, 2, 0, 8, 10};
	int[] validArr = new int[6];

	bool swapEnable = true;


	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		invScript = sceneController.getInventoryScript ();



		for(int i=0;i<12;i++)
		{
			print ("i: " + i);

			symbolObjArr.Add(sceneController.getGameObject("Symbol" + (i+1)));
			// Places each symbol at its solution slot, so the arrays start solved before
			// shuffling; for example, i 11, which is Symbol12, goes to symbol1Arr[0].
			if(System.Array.IndexOf(valid1Arr, i) > -1)
			{
				symbol1Arr[System.Array.IndexOf(valid1Arr, i)] = symbolObjArr[i];
			}
			else
			{
				symbol2Arr[System.Array.IndexOf(valid2Arr, i)] = symbolObjArr[i];
			}

		}

		// Shuffling moves array slots and screen positions together, so each slot keeps its screen
		// spot.
		shuffleArray (symbol1Arr);
		shuffleArray (symbol2Arr);



		globeScript = sceneController.getGameObject ("Globe1").GetComponent<GlobeScript>();
		symboGlow = sceneController.getGameObject ("SymboGlow");
		s25PaperHintInv1 = sceneController.getGameObject ("S25PaperHintInv1");
		symboGlow.SetActive (false);

		// Registers the popup names this scene uses with the controller.
		sceneController.addPopups (new string[]{"ShelveZoomed","S25BgForBox", "S25PuzzleBg", "S25Hint1", "PuzzleBg"});
	}


	public void initSymbols(int gamevr)
	{
		gameVr = gamevr;

		print ("gameVr: " + gameVr);
		if(gameVr == 1)
		{
			// symbolArr and validArr refer to the chosen set's arrays, so swaps made here persist
			// in symbol1Arr or symbol2Arr between openings.
			symbolArr = symbol1Arr;
			validArr = valid1Arr;
			if(game1Complete)
			{
				swapEnable = false;
			}
			else
			{
				swapEnable = true;
			}
		}
		else
		{
			symbolArr = symbol2Arr;
			validArr = valid2Arr;
			if(game2Complete)
			{
				swapEnable = false;
			}
			else
			{
				swapEnable = true;
			}
		}
		// Clears any selection left over from the other set.
		selectedObj = null;
		showSymbols ();
	}


	void showSymbols()
	{
		for(int i=0;i<symbolObjArr.Count;i++)
		{
			// Symbols of the other set are deactivated, so the raycast in Update cannot pick them.
			if(System.Array.IndexOf(symbolArr, symbolObjArr[i]) > -1)
			{
				symbolObjArr[i].SetActive(true);
			}
			else
			{
				symbolObjArr[i].SetActive(false);
			}
		}
	}


	// Update is called once per frame
	void Update () {


		if(swapEnable)
		{

			if(!puzzleComplete)
			{
				if(Input.GetMouseButtonDown(0))
				{

					print ("swapEnable: " + swapEnable + " puzzleComplete: " + puzzleComplete);

					GameObject selObj = getTouchObject(Input.mousePosition);
					if(selObj != null)
					{
						if(symbolObjArr.IndexOf(selObj) > -1)
						{
							// The first click selects a symbol and moves the glow onto it; the
							// next click swaps with it, even if the same symbol is clicked again.
							if(selectedObj == null)
							{
								selectedObj = selObj;
								symboGlow.transform.position = selObj.transform.position;
								symboGlow.SetActive(true);
								GameController.controller.playSound ("PieceChange");
							}
							else
							{
								swapImages(selObj, selectedObj);
							}
						}
					}
				}
			}
		}
	}


	void swapImages(GameObject obj1, GameObject obj2)
	{
		GameController.controller.playSound ("ButtonClick");

		Vector2 tempPos = obj1.transform.position;
		obj1.transform.position = obj2.transform.position;
		obj2.transform.position = tempPos;


		// Array slots are swapped as well as positions, keeping each slot tied to the screen spot
		// it shows.
		int indx1 = System.Array.IndexOf(symbolArr, obj1);
		int indx2 = System.Array.IndexOf(symbolArr, obj2);
		
		GameObject temp = symbolArr[indx1];
		symbolArr[indx1] = symbolArr[indx2];
		symbolArr [indx2] = temp;

		print ("obj1: " +obj1 + " : " + symbolArr [indx1] + " : " + obj2 + " : " + symbolArr [indx2] + " : " + indx1 + " : " + indx2);

		selectedObj = null;
		symboGlow.SetActive (false);

		checkGameComplete ();
	}

	void checkGameComplete()
	{
		print ("checkGameComplete: ");
		bool setCmplt = true;
		for(int i=0;i<symbolArr.Length;i++)
		{
			// Reads the number after the six-letter Symbol prefix: Symbol12 gives 12, which is
			// compared as 11 with the slot's solution index.
			int symbolNum = int.Parse(symbolArr[i].name.Substring(6));
			
			if(symbolNum-1 != validArr[i])
			{
				print ("symbolArr: " +i + " : " + symbolNum + " : " + validArr[i]);
				setCmplt = false;
				break;
			}
		}
		
		if(setCmplt)
		{
			SetGameComplete();
		}
	}

	void SetGameComplete()
	{
		swapEnable = false;

		if (gameVr == 1) {
			game1Complete = true;
		} else {
			game2Complete = true;
		}

		// The whole puzzle finishes only once both sets are solved, in either order.
		if (game1Complete && game2Complete)
		{
			puzzleComplete = true;
			symbolcomplete();
		}
	}

	public void symbolcomplete()
	{
		sceneController.hideCurrentPopup ();
		globeScript.moveGlobe ();
	}
		
	private GameObject getTouchObject(Vector2 pos){
		Vector3 pos1 = Camera.main.ScreenToWorldPoint(pos);
		Vector2 pos2 = new Vector2(pos1.x, pos1.y);
		
		RaycastHit2D hitObject = Physics2D.Raycast(pos2, Vector2.zero);
		
		if(hitObject)
		{
			return hitObject.transform.gameObject;
		}
		return null;
	}

	private static void shuffleArray(GameObject[] ar)
	{
		for (int i = ar.Length - 1; i > 0; i--)
		{
			int rnd = Random.Range(0, i + 1); 
			
			GameObject a = ar[rnd];
			ar[rnd] = ar[i];
			ar[i] = a;
			
			Vector2 b = ar[rnd].transform.position;
			ar[rnd].transform.position = ar[i].transform.position;
			ar[i].transform.position = b;
			
		}
	}


}
