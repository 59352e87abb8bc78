/*
 * A symbol puzzle. The player taps six different symbols out of ten, and each tap puts the next
 * highlight on the symbol. After the sixth tap, input locks and the picks are checked against the
 * set given to setrandomArr, ignoring order. A full match shows the eye and key and swaps the key
 * shell; a miss, or no set given, clears the picks after 0.6 seconds and reopens input.
 */
using UnityEngine;
using System.Collections;

public class S10MaskScript : MonoBehaviour {

	private SceneController sceneController;
	private GameObject[] symbolArray = new GameObject[10];
	private GameObject[] symbolSlctArray = new GameObject[6];
	private GameObject keyshl01,keyshl02,key,eye;
	/// <summary>
	/// -1 marks an empty slot, and IndexOf on this array stops the same symbol being picked twice.
	/// </summary>
	private int[] symbolselArr = new int[6]{-1,-1,-1,-1,-1,-1};
	/// <summary>
	/// Target symbol indices; they are used only once setrandomArr has set symbolSet.
	/// </summary>
	private int[] symbolgenArr = new int[6]{-1,-1,-1,-1,-1,-1};
	private bool symbolSet=false;
	private bool swapEnable = true;
	/// <summary>
	/// Picks so far, from 0 to 6, which is also the next slot and highlight to fill.
	/// </summary>
	private int symbolVr=0;

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();

		for (int i=0;i < symbolArray.Length;i++) {
			symbolArray[i] = sceneController.getGameObject("symbol"+(i+1));
			if (i < 6) {
				symbolSlctArray[i] = sceneController.getGameObject ("SymbolSelect" + (i + 1));
				symbolSlctArray [i].SetActive (false);
			}
		}
		keyshl01 = sceneController.getGameObject("keyshell01");
		keyshl02 = sceneController.getGameObject("keyshell02");
		key = sceneController.getGameObject("key");
		eye = sceneController.getGameObject("eye");
		eye.SetActive(false);
		keyshl02.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		if (swapEnable && Input.GetMouseButtonDown(0)) {
			GameObject obj = getTouchObject((Vector2)Input.mousePosition); 
			print ("obj: "+obj+" : "+System.Array.IndexOf(symbolArray,obj));

			int indx = System.Array.IndexOf(symbolArray,obj);
			// A tap counts only if it hits one of the ten symbols and that symbol hasn't been
			// picked yet.
			if (obj != null && indx > -1 &&
			  		 	      System.Array.IndexOf(symbolselArr,indx) == -1) {
				symbolselArr[symbolVr]=indx;

				// The highlight for this slot moves onto the tapped symbol.
				symbolSlctArray[symbolVr].transform.position = obj.transform.position;
				symbolSlctArray [symbolVr].SetActive (true);
				symbolVr++;
				print ("symbolVr: "+symbolVr);

				GameController.controller.playSound("ButtonClick");
				if (symbolVr == 6) {
					checkComplete();
				}
			}
		}
	}

	public void setrandomArr (int[] arr) {
		symbolgenArr = arr;
		symbolSet = true;
	}

	/// <summary>
	/// Each pick must appear somewhere in symbolgenArr. For example, picks {3,0,5,1,2,4} pass
	/// against targets {0,1,2,3,4,5}. On success swapEnable stays false, so the solved puzzle takes
	/// no more taps.
	/// </summary>
	private void checkComplete () {
		swapEnable = false;
		bool rtrnVal = true;
		if (symbolSet) {
						for (int i = 0; i < symbolselArr.Length; i++) {
								// Any pick that is missing from the targets fails the whole check,
								// but the loop still logs every miss.
								if (System.Array.IndexOf (symbolgenArr, symbolselArr [i]) == -1) {
										print ("i: " + i + " val: " + System.Array.IndexOf (symbolgenArr, symbolselArr [i]) 
						                       + " gen " + symbolgenArr [i] + " sel " + symbolselArr [i]);
										rtrnVal = false;
								}
						}
						if (rtrnVal) {
								eye.SetActive (true);
								keyshl01.SetActive (false);
								keyshl02.SetActive (true);
								key.SetActive (true);
								GameController.controller.playSound ("SymbolClueFound");
				} else {
					StartCoroutine(resetSymbols());
				}
		} else {
						StartCoroutine(resetSymbols());
				}
	}
		
	/// <summary>
	/// After the 0.6 second pause, hides all six highlights, empties every slot and lets taps count
	/// again.
	/// </summary>
	IEnumerator resetSymbols () {
		yield return new WaitForSeconds (.6f);
		symbolVr = 0;	
		for (int i=0; i < symbolSlctArray.Length; i++) {
									symbolSlctArray [i].SetActive (false);
									symbolselArr [i] = -1;		
				}

		swapEnable = true;
		yield break;
	}

	private GameObject getTouchObject (Vector2 pos) {
		Vector3 pos3 = Camera.main.ScreenToWorldPoint(pos);
		Vector2 pos2 = new Vector2 (pos3.x,
		                            pos3.y);
		
		RaycastHit2D hit = Physics2D.Raycast(pos2,Vector2.zero);
		if (hit) {
			return hit.transform.gameObject;
		} else {
			return null;		
		}
	}
	
}
