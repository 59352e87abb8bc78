/*
 * Runs a four-symbol swap puzzle on a box. Update raycasts each left click, and setFrame either
 * picks a first symbol and puts the glow on it or sends the second pick to swapImages. swapImages
 * swaps both screen positions and array slots when the pair is allowed. After each accepted swap,
 * checkGameComplete compares the slots with the solved order, and openBox reveals the opened box
 * and its contents. boxComplete then blocks any further picks.
 */
using UnityEngine;

public class BoxPatternScript : MonoBehaviour 
{
	private SceneController sceneController;		
	private GameObject frameSelected;

	private GameObject boxOpened1;
	private GameObject key;
	private GameObject frogEyeInBox;
	private GameObject symbolGlow;

	private bool boxComplete;

	/// <summary>
	/// Slot i of boxPartsArr holds the symbol now drawn at slot i's place, because swaps move
	/// positions and slots together; vldPartsArr holds the solved order.
	/// </summary>
	private GameObject[] boxPartsArr = new GameObject[4];
	private GameObject[] vldPartsArr = new GameObject[4];

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();	

		for(int i = 0; i < boxPartsArr.Length; i ++)
		{
			// Slots start reversed: slot 0 gets Symbol4 and slot 3 gets Symbol1, while vldPartsArr
			// ends as Symbol1 to Symbol4, so the box is solved when slot i holds Symbol(i+1).
			boxPartsArr[i] = sceneController.getGameObject("Symbol"+(boxPartsArr.Length-i));
			vldPartsArr[boxPartsArr.Length-i-1] = boxPartsArr[i];
		}

		boxOpened1 = sceneController.getGameObject("BoxOpened1");
		key = sceneController.getGameObject("S13Key");
		frogEyeInBox = sceneController.getGameObject("FrogEyeInBox");
		symbolGlow = sceneController.getGameObject("SymbolGlow");

		boxOpened1.SetActive(false);
		symbolGlow.SetActive(false);
	}




	// Update is called once per frame
	void Update () 
	{

		if (Input.GetMouseButtonDown(0)) 
		{				
			GameObject obj = getTouchObject(Input.mousePosition);
			print("obj: "+obj +" : "+ System.Array.IndexOf(boxPartsArr,obj));
			if(obj != null && System.Array.IndexOf(boxPartsArr,obj) > -1)
			{
				setFrame(obj);
			}
		}	
	}
	
	public void setFrame(GameObject obj)
	{
		if(!boxComplete)
		{
			if(frameSelected == null)
			{
				GameController.controller.playSound("PieceChange");
				frameSelected = obj;
				symbolGlow.transform.position = obj.transform.position;
				symbolGlow.SetActive(true);
			}
			else
			{
				swapImages(obj,frameSelected);
			}
		}

	}

	void swapImages(GameObject obj1, GameObject obj2)
	{
		GameController.controller.playSound("ButtonClick");
		int indx1 = System.Array.IndexOf(boxPartsArr,obj2);
		int indx2 = System.Array.IndexOf(boxPartsArr,obj1);

		// Only same-parity slots or the pair 1 and 2 may swap: 0 with 2 and 1 with 3 pass, 0 with
		// 1 fails, and a failed pair keeps the first pick and its glow.
		if(indx1%2 == indx2%2 ||(indx1 == 2 && indx2 == 1) ||(indx2 == 2 && indx1 == 1))
		{
			Vector2 temp = obj1.transform.position;
			obj1.transform.position = obj2.transform.position;
			obj2.transform.position = temp;
			
			boxPartsArr[indx2] = obj2;
			boxPartsArr[indx1] = obj1;			
			
			frameSelected = null;
			symbolGlow.SetActive(false);
			checkGameComplete();
		}
	}

	void checkGameComplete()
	{
		bool isComplete = true;
		for (int i = 0; i < boxPartsArr.Length; i++)
		{			
			if(boxPartsArr[i] != vldPartsArr[i])
			{
				isComplete = false;
			}
		}

		if(isComplete)
		{
			openBox();
		}
	}

	void openBox()
	{
		GameController.controller.playSound("BoxOpen");
		boxComplete = true;
		boxOpened1.SetActive(true);
		key.SetActive(true);
		frogEyeInBox.SetActive(true)	;	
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
		}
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
}
