/*
 * Runs a 20-gem colour-sorting puzzle: Start gathers the gems and ten hidden symbols, gives each
 * slot a colour and shuffles. Update raycasts left clicks to select one gem and then swap it with
 * a second. After each swap, checkComplete tests every slot's colour. A solved board stops input
 * and shows six distinct random symbols, and their indices go to the mask script.
 */
using UnityEngine;

public class S10PuzzleScript : MonoBehaviour 
{
	private SceneController sceneController;		
	private GameObject selectedObj;
	private S10MaskScript s10MaskScript;
	private GameObject gemGlow;

	private GameObject[] gemArray = new GameObject[20];
	/// <summary>
	/// gemColArray[i] is the colour of the gem now in slot i; the shuffle and swapGem move it
	/// together with the gem, so it stays in step with gemArray.
	/// </summary>
	private string[] gemColArray = new string[20];
	private GameObject[] symbolArray = new GameObject[10];
	/// <summary>
	/// -1 marks an unfilled entry, so getUniqueNo never confuses it with a symbol index from 0 to
	/// 9.
	/// </summary>
	private int[] symbolRandArr = {-1,-1,-1,-1,-1,-1};
	private Vector2[] symbolPosArr = new Vector2[6];

	private bool swapEnable = true;

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();			
		s10MaskScript = sceneController.getGameObject("MaskBG").GetComponent<S10MaskScript>();

		for(int i = 0; i < gemArray.Length; i++)
		{
			gemArray[i] = sceneController.getGameObject("gem"+(i+1));
			if(i < 10)
			{
				symbolArray[i] = sceneController.getGameObject("symbol"+(i+11));			
				symbolArray[i].SetActive(false);						
				if(i < 6)
					symbolPosArr[i] = symbolArray[i].transform.position;
			}

			// Slot colours are blue 0 and 8 to 10, green 1 and 5 to 7, red 2 and 11 to 13, yellow
			// 3 and 14 to 16, and white 4 and 17 to 19, four each. checkComplete repeats these
			// ranges, so both places must change together.
			if(i == 0 || (i > 7 && i < 11)) 		//Blue
				gemColArray[i] = "blue";
			else if(i == 1 || (i > 4 && i < 8)) 	//Green
				gemColArray[i] = "green";				
			else if(i == 2 || (i > 10 && i < 14)) 	//Red
				gemColArray[i] = "red";
			else if(i == 3 || (i > 13 && i < 17)) 	//yellow
				gemColArray[i] = "yellow";
			else									//white
				gemColArray[i] = "white";
		}
		gemGlow = sceneController.getGameObject("gemGlow");
		gemGlow.SetActive(false);		

		shuffleArray(gemArray);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(swapEnable)
		{		
			if (Input.GetMouseButtonDown(0)) 
			{				
				GameObject obj = getTouchObject(Input.mousePosition);
				print("obj: "+obj +" : "+ System.Array.IndexOf(gemArray,obj));
				if(obj != null && System.Array.IndexOf(gemArray,obj) > -1)
				{
					if(selectedObj == null)
					{
						selectedObj = obj;
						gemGlow.transform.position = obj.transform.position;
						gemGlow.SetActive(true);
						GameController.controller.playSound("PieceChange");
					}
					else
					{
						// Any two gems may swap regardless of distance; clicking the selected gem
						// again swaps it with itself and clears the selection.
						swapGem(obj);
					}
				}	
			}	
		}
	}

	void swapGem(GameObject obj)
	{
		GameController.controller.playSound("ButtonClick");
		int selectedIndx = System.Array.IndexOf(gemArray,selectedObj);
		int destIndx = System.Array.IndexOf(gemArray,obj);
		print("swapGem: "+ Mathf.Abs(selectedObj.transform.position.x - obj.transform.position.x)+
			" : "+Mathf.Abs(selectedObj.transform.position.y - obj.transform.position.y));

		gemArray[selectedIndx] = obj;
		gemArray[destIndx] = selectedObj;

		string tempStr = gemColArray[selectedIndx];
		gemColArray[selectedIndx] = gemColArray[destIndx];
		gemColArray[destIndx] = tempStr;

		Vector2 tempPos = selectedObj.transform.position;
		selectedObj.transform.position = obj.transform.position;
		obj.transform.position = tempPos;

		checkComplete();

		selectedObj = null;
		gemGlow.SetActive(false);
	}


	/// <summary>
	/// Returns true only when both the x and the y distance between the two objects are at most 0.5
	/// world units.
	/// </summary>
	bool checkSwap(GameObject obj1, GameObject obj2)
	{
		bool ret = true;
		if(Mathf.Abs(obj1.transform.position.x - obj2.transform.position.x) > 0.5f)
		{
			ret = false;
		}
		if(Mathf.Abs(obj1.transform.position.y - obj2.transform.position.y) > 0.5f)
		{
			ret = false;
		}

		return ret;
	}

	void checkComplete()
	{
		bool isComplete = true;
		for(int indx = 0; indx < gemArray.Length; indx++)
		{	
			print("i: "+ indx +" gemColArray: "+ gemColArray[indx]);

			if(indx == 0 || (indx > 7 && indx < 11)) 		//Blue
			{
				if(gemColArray[indx] != "blue")
				{
					isComplete = false;
					break;
				}
			}
			else if(indx == 1 || (indx > 4 && indx < 8)) 	//Green
			{
				if(gemColArray[indx] != "green")
				{
					isComplete = false;
					break;
				}
			}
			else if(indx == 2 || (indx > 10 && indx < 14))  //Red
			{
				if(gemColArray[indx] != "red")
				{
					isComplete = false;
					break;
				}
			}
			else if(indx == 3 || (indx > 13 && indx < 17)) 	//yellow
			{
				if(gemColArray[indx] != "yellow")
				{
					isComplete = false;
					break;
				}
			}
			else											//white
			{
				if(gemColArray[indx] != "white")
				{
					isComplete = false;
					break;
				}
			}
		}

		print("cmplt: "+isComplete);
		if(isComplete)
		{
			swapEnable = false;
			showSymbols();
		}
	}

	void showSymbols()
	{
		GameController.controller.playSound("SymbolClueFound");
		for(int i = 0; i < symbolRandArr.Length; i++)
		{
			symbolRandArr[i] = getUniqueNo();
			// The i-th chosen symbol moves to the i-th saved spot, which Start took from symbol11
			// to symbol16.
			symbolArray[symbolRandArr[i]].transform.position = symbolPosArr[i];
			symbolArray[symbolRandArr[i]].SetActive(true);
			print("symbolRandArr: "+symbolRandArr[i]);
		}
		s10MaskScript.setrandomArr(symbolRandArr);
	}

	int getUniqueNo()
	{
		// Draws a random index and, on a clash, steps to the next index (wrapping 9 to 0) and
		// rescans from j 0. With 3 and 4 taken, a draw of 3 becomes 4 and then 5. The loop ends
		// because at most six of the ten indices are ever taken.
		int ret = Random.Range(0,symbolArray.Length);
		for(int j = 0; j < symbolRandArr.Length; j++)
		{
			if(symbolRandArr[j] == ret)
			{
				ret++;
				if(ret == symbolArray.Length) ret = 0;
				j = -1;
			}			
		}
		return ret;
	}

	GameObject getTouchObject(Vector2 pos)
	{ 
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
		if (hit) 
		{ 
			return hit.transform.gameObject;
		}
		return null;
	}

	void shuffleArray(GameObject[] ar)
	{
		for (int i = ar.Length - 1; i > 0; i--)
		{
			int rndomIndx = Random.Range(0, i + 1);
			GameObject temp = ar[rndomIndx];
			ar[rndomIndx] = ar[i];
			ar[i] = temp;

			Vector2 tempPos = ar[rndomIndx].transform.position;
			ar[rndomIndx].transform.position = temp.transform.position;
			temp.transform.position = tempPos;


			// Colours swap along with the gems, so each slot's colour still describes the gem now
			// drawn there.
			string tempStr = gemColArray[rndomIndx];
			gemColArray[rndomIndx] = gemColArray[i];
			gemColArray[i] = tempStr;

		}
	}
}
