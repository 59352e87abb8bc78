/*
 * Runs the eye pillar puzzle. Clicking one of the five masks makes the glow in that slot blink a
 * number of times taken from the shuffled randArr. The glow objects are also shuffled between
 * slots. The player then drags the five eyes, one at a time, into the target area. Once all five
 * are dropped, CheckBallComplete accepts them only if they came in order of blink count, matched
 * by the digit at the end of each name. Success hands over the wooden brick; failure puts every
 * eye back at its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Script to Handle S-22 EyePillar Puzzle
/// Only for Scene -22
/// </summary>
public class EyePillerScript : MonoBehaviour
{

	private SceneController sceneController;
	private InventoryScript invScript;
	private SpriteResolver spriteResolver;
	/// <summary>
	/// Indexed by slot. shuffleArray changes which glow object sits in each slot, while each slot's
	/// screen position stays fixed.
	/// </summary>
	private GameObject[] eyeGlowArr = new GameObject[5];
	/// <summary>
	/// Start positions of the eyes. They are used to snap back a missed drop and to reset after a
	/// wrong order.
	/// </summary>
	private Vector2[] eyePosArr = new Vector2[5];
	private GameObject[] eyeArr = new GameObject[5];
	private GameObject[] maskArr = new GameObject[5];
	/// <summary>
	/// Blink count per slot after shuffling: clicking mask k makes slot k blink randArr[k] times.
	/// </summary>
	private int[] randArr = new int[]{1, 2, 3, 4, 5};
	private GameObject[] dragObjArr = new GameObject[5];
	private string[] objNameOrdr = new string[5];
	private BoxCollider2D[] maskCol = new BoxCollider2D[5];
	private GameObject s19SwordZoomed, selectedObject, woodenBrick1, woodenBrick2, maskGold, woodenBrickZoomed, keyInv;
	private int glowRandNo = 1;
	private bool eyeGlowSet = true;
	private bool selectdEnbl;
	private bool dragSet = true;
	private bool eyeGameComplete;
	/// <summary>
	/// glowEyeVr is the slot now blinking, dragVr is the number of eyes dropped so far, and glowRpt
	/// is the number of blinks done in the current run.
	/// </summary>
	private int glowEyeVr, dragVr, glowRpt;
	/// <summary>
	/// Drop area in converted world units. An eye counts as placed when its rect overlaps this one.
	/// </summary>
	private Rect target;
	private Coroutine eyeGlowRoutine;


	void Start ()
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		spriteResolver = sceneController.getSpriteResolver ();
		invScript = sceneController.getInventoryScript ();

		for(int i=0; i<eyeGlowArr.Length; i++)
		{
	      eyeGlowArr[i] = sceneController.getGameObject("EyeGlow"+(i+1));
	      eyeArr[i] = sceneController.getGameObject("Eye"+(i+1));
	      maskArr[i] = sceneController.getGameObject("Mask"+(i+1));
		  maskCol[i] = maskArr[i].GetComponent<BoxCollider2D>();
	      eyePosArr[i] = eyeArr[i].transform.position;
	      eyeGlowArr[i].SetActive(false);
		}
	    s19SwordZoomed = sceneController.getGameObject ("S19SwordZoomed");
		woodenBrick1 = sceneController.getGameObject ("WoodenBrick1");
		woodenBrick2 = sceneController.getGameObject ("WoodenBrick2");
		woodenBrickZoomed = sceneController.getGameObject ("WoodenBrickZoomed");
		keyInv = sceneController.getGameObject ("WoodenBrick1Inv");
		woodenBrickZoomed.SetActive (false);
		woodenBrick2.SetActive (false);
		maskGold = sceneController.getGameObject ("MaskGold");
		maskGold.SetActive (false);
		target = new Rect (spriteResolver.convertWidth (-0.272f), spriteResolver.convertHeight (-0.9f), spriteResolver.convertWidth (0.6f), spriteResolver.convertHeight (0.62f));
		shuffleArray (randArr);
	}

	void Update ()
	{
	    if(eyeGlowSet)
        {
			if (Input.GetMouseButtonDown (0))
			{
				GameObject dragObj = getTouchObject(Input.mousePosition);
				print("maskArr: "+dragObj + " : " + System.Array.IndexOf(maskArr, dragObj));
				if (dragObj != null && System.Array.IndexOf(maskArr, dragObj) > -1)
				{
					// The gold mask takes the clicked mask's x position but keeps its own height.
					maskGold.transform.position = new Vector2 (dragObj.transform.position.x, maskGold.transform.position.y);
					maskGold.SetActive (true);
					// The clicked mask stops taking clicks until CheckBallComplete enables the
					// masks again after a wrong order.
					maskCol [System.Array.IndexOf (maskArr, dragObj)].enabled = false;
					StartEyeGlow (System.Array.IndexOf (maskArr, dragObj));
				}
			}
        }

		if (dragSet)
		{
			if (Input.GetMouseButtonDown (0))
			{
				GameObject dragObj = getTouchObject(Input.mousePosition);
				if (dragObj != null && System.Array.IndexOf(eyeArr, dragObj) > -1)
				{
					selectedObject = dragObj;
					selectdEnbl = true;
					GameController.controller.playSound("MoveCube");
				}
			}
			// The drop is checked whenever an eye is held, even if the button is released over
			// another eye.
			if (Input.GetMouseButtonUp (0))
			{
				GameObject dragObj = getTouchObject(Input.mousePosition);
				if (dragObj != null && System.Array.IndexOf(eyeArr, dragObj) > -1)
				{
					GameController.controller.playSound("PotPieceGame");
					if (selectdEnbl)
					{
						CheckBallPosition ();
					}
				}
			}
			// While an eye is held it follows the pointer every frame, until a button release over
			// an eye ends the drag.
			if (selectdEnbl)
			{
				Vector2 worldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				selectedObject.transform.position = new Vector2 (worldPosition.x, worldPosition.y);
			}
		}
	}

	private void CheckBallPosition()
	{
		// The eye's rect has its corner at the eye's position and a fixed converted size; only its
		// overlap with target is tested.
		Rect playerPos = new Rect(selectedObject.transform.position.x, selectedObject.transform.position.y, spriteResolver.convertWidth(0.29f), spriteResolver.convertHeight(0.31f));
		bool hasOverlap = false;

		if (target.Overlaps(playerPos))
			{
            	// Drop order is recorded here and compared with the blink counts once the fifth
            	// eye lands.
            	dragObjArr[dragVr] = selectedObject;
			    selectedObject.SetActive(false);
			    dragVr++;
			if(dragVr == 5)
			{
				CheckBallComplete ();
			}
			}
		else{
		// A miss returns the eye to the start position stored at the same index.
		selectedObject.transform.position = eyePosArr[System.Array.IndexOf(eyeArr, selectedObject)];
		}
		selectdEnbl = false;


	}

    private void CheckBallComplete()
	{
		bool res = true;
		for(int i=0; i<eyeGlowArr.Length; i++)
		{
			// Finds the slot whose glow blinks i+1 times. For example, with randArr {3,1,5,2,4}, i
			// = 0 picks slot 1, and the first eye dropped must end in the same digit as the glow
			// object now in slot 1.
			int eyeGlowIndx = System.Array.IndexOf(randArr, (i+1));
			// Only the last character is compared, which pairs EyeGlowN with EyeN because N is a
			// single digit.
			string str1 = eyeGlowArr [eyeGlowIndx].name.Substring (eyeGlowArr [eyeGlowIndx].name.Length - 1);
			string str2 = dragObjArr[i].name.Substring(dragObjArr[i].name.Length-1);
			if (str1 != str2)
			{
				print("str1: "+str1 + " : " + i + " str2: "+str2 + " : " + randArr[i]);
			   res = false;
			   break;
			}
		}

		if (res)
		{
			eyeGameComplete = true;
			woodenBrick1.SetActive (false);
			woodenBrickZoomed.SetActive (true);
			invScript.AddToInventory (keyInv, woodenBrickZoomed);

				for(int i=0; i<eyeGlowArr.Length; i++)
        		{
					// Once solved, every mask stops taking clicks.
					maskCol[i].enabled = false;
				}

		} else {

        		// A wrong order restores every eye, enables every mask again and restarts the drop
        		// count.
        		for(int i=0; i<eyeGlowArr.Length; i++)
        		{
					eyeArr[i].transform.position = eyePosArr[i];
					eyeArr[i].SetActive(true);
					maskCol[i].enabled = true;
				}
				dragVr = 0;

		}
	}

    private void StartEyeGlow(int indx)
    {
		if (eyeGlowSet) {
			// A new mask click replaces any run in progress: the previous slot's glow is hidden
			// and the blink count restarts.
			glowRandNo = randArr [indx];
			eyeGlowArr [glowEyeVr].SetActive (false);
			glowEyeVr = indx;
			glowRpt = 0;
			print("glowEyeVr: " + glowEyeVr);
			showEyeGlow ();
		}

    }

	IEnumerator EyeGlowRoutine()
	{
		// Each blink is 0.7 s on and 0.7 s off. With glowRandNo 3, a run takes about 4.2 s, after
		// which the gold mask is hidden.
		yield return new WaitForSeconds (0.7f);
		eyeGlowArr[glowEyeVr].SetActive(false);
		yield return new WaitForSeconds (0.7f);
		glowRpt++;
		if (glowRpt < glowRandNo) {
			showEyeGlow ();
		}
		else {
			maskGold.SetActive (false);
		}

	}

	private void showEyeGlow()
	{
		GameController.controller.playSound ("Blink");
		eyeGlowArr[glowEyeVr].SetActive(true);
		// Stopping the old coroutine keeps two blink loops from sharing the same counters.
		if (eyeGlowRoutine != null)
			StopCoroutine (eyeGlowRoutine);
		eyeGlowRoutine = StartCoroutine (EyeGlowRoutine ());
	}
  public void eyeGlowComplete()
	{
		// Fades the current glow and its children to transparent over one second, then calls
		// eyeGlowComplete1 on this object.
		iTween.FadeTo (eyeGlowArr [glowEyeVr], iTween.Hash ("alpha", 0f, "time", 1f, "includechildren", true, "oncomplete", "eyeGlowComplete1", "oncompletetarget", this.gameObject));
	}

	public void eyeGlowComplete1()
	{
	}

    private GameObject getTouchObject(Vector2 pos)
    {
        var vv3 = Camera.main.ScreenToWorldPoint(pos);
        Vector2 v2 = new Vector2(vv3.x, vv3.y);
        RaycastHit2D hit = Physics2D.Raycast (v2, Vector2.zero);
        if (hit) {
			return hit.transform.gameObject;
        }
        return null;
    }

	void shuffleArray(int[] ar)
	{
		//Fisher-Yates
		for (var i = ar.Length - 1; i > 0; i--) {
			// Random.Range with int arguments excludes its maximum, so i + 1 lets j equal i.
			var j = Random.Range (0, i + 1);
			var temp = ar [j];
			ar [j] = ar [i];
			ar [i] = temp;
		}

		// This is a second, independent shuffle of the glow objects. Positions are swapped along
		// with the array entries, so each slot keeps its place on screen and only the object in it
		// changes.
		for (var i = ar.Length - 1; i > 0; i--) {
			var j = Random.Range (0, i + 1);
			var temp = eyeGlowArr [j];
			eyeGlowArr [j] = eyeGlowArr [i];
			eyeGlowArr[i] = temp;
			Vector2 initPos = eyeGlowArr [j].transform.position;
			eyeGlowArr [j].transform.position = eyeGlowArr [i].transform.position;
			eyeGlowArr [i].transform.position = initPos;
		}
	}
}
