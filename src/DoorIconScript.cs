/*
 * Runs a color-cycling puzzle of six icons. Start collects the six icon objects from the scene and
 * shuffles them. Each click on an active icon replaces it with the next color in colorArr order.
 * Once every slot again shows the color it started with, the panel fades out and the door opens
 * through S26DoorScript. Replaced icons go to a hidden pool and are reused before any new clone is
 * made.
 */
using UnityEngine;
using System.Collections.Generic;

public class DoorIconScript : MonoBehaviour {

	SceneController sceneController;
	
	
	S26DoorScript s26DoorScript;
	
	
	GameObject tattoo;
	GameObject handOpened;
	GameObject handClossed;
	GameObject yellowBrickInHand;
	
	/// <summary>
	/// Color order used for cycling; slot i counts as solved when it holds an object with the same
	/// name as colorObjArr[i], the object found for colorArr[i].
	/// </summary>
	string[] colorArr = new string[]{"S26OrangeIcon", "S26WhiteIcon", "S26BlueIcon", "S26RedIcon", "S26GreenIcon", "S26VioletIcon"};
	List<GameObject> colorObjArr = new List<GameObject>();
	
	
	/// <summary>
	/// Icon currently shown in each of the six slots; a slot keeps its screen position while the
	/// object in it changes.
	/// </summary>
	GameObject[] ActvClrObjArr = new GameObject[6];
	/// <summary>
	/// Icons taken off screen, kept inactive so they can be found by name and reused.
	/// </summary>
	List<GameObject> hiddenClrObjArr = new List<GameObject>();
	
	GameObject selectedObj;
	
	GameObject smallTatoo;
	
	bool swapEnable = true;
	
	
	string[] validArr = new string[]{"Orange", "White", "Blue", "Red", "Green", "Violet"};
	
	
	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();
		
		s26DoorScript = sceneController.getGameObject("Door").GetComponent<S26DoorScript>();
		
		for(int i=0;i<colorArr.Length;i++)
		{
			colorObjArr.Add(sceneController.getGameObject(colorArr[i]));
			ActvClrObjArr[i] = colorObjArr[i];
		}
		
		shuffleArray (ActvClrObjArr);
	}
	
	// Update is called once per frame
	void Update () {
		if(swapEnable)
		{
			if(Input.GetMouseButtonDown(0))
			{
				
				GameObject obj = getTouchObject(Input.mousePosition);
				
				print ("obj: " + obj + " : " + System.Array.IndexOf(ActvClrObjArr, obj));
				
				if(obj != null)
				{
					if(System.Array.IndexOf(ActvClrObjArr, obj) > -1)
					{
						changeIcon(obj);
					}
				}
			}
		}
	}
	
	void changeIcon(GameObject obj)
	{
		GameController.controller.playSound ("ButtonClick");
		// Next color after the clicked one, wrapping from the last entry to the first:
		// S26VioletIcon at 5 gives 6, which becomes 0, S26OrangeIcon.
		int temIndex = System.Array.IndexOf (colorArr, obj.name)+1;
		if(temIndex == colorArr.Length)
		{
			temIndex = 0;
		}
		
		print ("indx: " +temIndex + " : " + hiddenClrObjArr.IndexOf(obj));

		int hiddenIndx = checkHiddenObject (colorArr[temIndex]);
		int actvtIndx = System.Array.IndexOf (ActvClrObjArr, obj);

		// A pooled object of the next color is moved into the clicked slot's position and reused
		// before a new clone is made.
		if (hiddenIndx > -1)
		{
			hiddenClrObjArr[hiddenIndx].transform.position = obj.transform.position;
			hiddenClrObjArr[hiddenIndx].SetActive(true);
			ActvClrObjArr[actvtIndx] = hiddenClrObjArr[hiddenIndx];

			hiddenClrObjArr.RemoveAt(hiddenIndx);
		}
		else
		{
			GameObject tempObj = Instantiate(colorObjArr[temIndex], obj.transform.position, obj.transform.rotation) as GameObject;
			// The clone gets the bare color name so later pool lookups and the completion check
			// match it.
			tempObj.name = colorArr[temIndex];
			tempObj.transform.parent = this.gameObject.transform;
			ActvClrObjArr[actvtIndx] = tempObj;
		}

		// The clicked icon is pooled and hidden only after its slot has been refilled.
		hiddenClrObjArr.Add (obj);

		obj.SetActive (false);
		checkComplete ();
	}
	
	void checkComplete()
	{
		bool setComplete = true;
		
		for(int i=0;i<colorObjArr.Count;i++)
		{
			if(colorObjArr[i].name != ActvClrObjArr[i].name)
			{
				setComplete = false;
				print ("colorObjArr: " + colorObjArr[i].name + " : " + ActvClrObjArr[i].name);
				break;
			}
		}
		
		if(setComplete)
		{
			showDoorOpen();
		}
	}
	
	void showDoorOpen()
	{
		swapEnable = false;

		// Blocks further clicks, then fades this object and its children to transparent over two
		// seconds; iTween calls showDoorOpencomplete by that name when done.
		iTween.FadeTo (this.gameObject, iTween.Hash("alpha", 0f, "time", 2f, "includechildren", true, "oncomplete", "showDoorOpencomplete", "oncompletetarget", this.gameObject));
	}

	public void showDoorOpencomplete()
	{
		s26DoorScript.showDoorOpen ();

		sceneController.hideCurrentPopup ();
		// Alpha returns to 1 at once after the popup is hidden, so the panel is opaque if it is
		// shown again.
		iTween.FadeUpdate (gameObject, iTween.Hash ("alpha", 1f, "time", 0f));
	}
	
	private int checkHiddenObject(string nm)
	{
		for(int i=0;i<hiddenClrObjArr.Count;i++)
		{
			if(hiddenClrObjArr[i].name == nm)
			{
				return i;
			}
		}
		return -1;
	}
	
	private GameObject getTouchObject(Vector2 pos){
		Vector3 pos1 = Camera.main.ScreenToWorldPoint(pos);
		Vector2 pos2 = new Vector2(pos1.x, pos1.y);
		
		// A zero-length 2D ray at the cursor's world point returns the collider under it, or
		// nothing.
		RaycastHit2D hitObject = Physics2D.Raycast(pos2, Vector2.zero);
		
		if(hitObject)
		{
			return hitObject.transform.gameObject;
		}
		return null;
	}
	
	private static void shuffleArray(GameObject[] ar)
	{
		// Fisher-Yates shuffle that also trades the two objects' positions, so each index keeps
		// its screen spot while the object in it changes.
		for (int i = ar.Length - 1; i > 0; i--)
		{
			int rnd = Random.Range(0, i + 1); 
			
			GameObject a = ar[rnd];
			ar[rnd] = ar[i];
			ar[i] = a;
			
			Vector2 b = ar[rnd].transform.position;
			ar[rnd].transform.position = a.transform.position;
			a.transform.position = b;
		}
	}
}
