/*
 * Runs a timed symbol-matching game. Once the IconInventory item is used on the icon, a prompt
 * from symbol1Array fades in and a 29-second countdown starts. A click on the slot in symbolArray
 * with the same index as the prompt adds to rightCnt, and any other slot takes one away. After
 * each click, moveBox grows the box and shows the next prompt. At 20 the box opens and the timer
 * stops, and a click after time runs out restarts the round.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class S30PuzzleScript : MonoBehaviour
{
		private SceneController sceneController;
		private SpriteResolver spriteResolver;
		private InventoryScript invScript;

		private bool swapEnable;
		private bool iconSet;

		private GameObject boxClosed;
		private GameObject boxOpened;
		private GameObject redGlow;
		private GameObject yellowGlow;
		private GameObject icon;
		private GameObject gemYellow2;
		private GameObject timeUpText;

		/// <summary>
		/// symbolArray holds the clickable slots Symbol1..Symbol10, whose positions get shuffled;
		/// symbol1Array holds Symbol11..Symbol20, where entry i is the prompt for slot i.
		/// </summary>
		private GameObject[] symbolArray = new GameObject[10];
		private GameObject[] symbol1Array = new GameObject[10];

		private int[] symbolRandArr = new int[]{-1, -1, -1, -1, -1, -1};
		private Vector2[] symbolPosArr = new Vector2[6];
		/// <summary>
		/// Index of the current prompt and of the slot that counts as correct; -1 until the first
		/// prompt.
		/// </summary>
		private int RandNo = -1;
		private bool gameCmplt;

		private SpriteRenderer iconSprt;

		/// <summary>
		/// Net correct clicks, floored at zero; reaching 20 opens the box.
		/// </summary>
		private int rightCnt;
		private SpriteRenderer Dig1Sprt;
		private SpriteRenderer Dig2Sprt;
		private Sprite[] digSprtArr = new Sprite[10];
		/// <summary>
		/// digSprtArr is loaded from these names in Start, so digSprtArr[d] draws digit d.
		/// </summary>
		private string[] digNameArr = new string[]{"T0", "T1", "T2", "T3", "T4", "T5", "T6", "T7", "T8", "T9"};

		private int sec = 29;
		private bool timerRunning;

		private BoxCollider2D iconCldr;

		// Use this for initialization
		void Start ()
		{
				sceneController = Camera.main.GetComponent<SceneController> ();
				spriteResolver = sceneController.getSpriteResolver ();
				invScript = sceneController.getInventoryScript ();

				// The first ten objects go to symbolArray, the next ten to symbol1Array; e.g. x =
				// 12 stores Symbol13 at symbol1Array[2], hidden until shown as a prompt.
				for (int x = 0; x < 20; x++) {
						if (x < 10) {
								symbolArray [x] = sceneController.getGameObject ("Symbol" + (x + 1));
						} else {
								symbol1Array [x - 10] = sceneController.getGameObject ("Symbol" + (x + 1));
								symbol1Array [x - 10].SetActive (false);
						}
				}

				boxClosed = sceneController.getGameObject ("BoxClosed");
				boxOpened = sceneController.getGameObject ("BoxOpened");
				redGlow = sceneController.getGameObject ("RedGlow");
				yellowGlow = sceneController.getGameObject ("YellowGlow");
				gemYellow2 = sceneController.getGameObject ("GemYellow2");
				timeUpText = sceneController.getGameObject ("TimeUpText");
				timeUpText.SetActive (false);

				icon = sceneController.getGameObject ("Icon");
				iconSprt = icon.GetComponent<SpriteRenderer> ();
				iconCldr = icon.GetComponent<BoxCollider2D> ();

				Dig1Sprt = sceneController.getGameObject ("Dig1").GetComponent<SpriteRenderer> ();
				Dig2Sprt = sceneController.getGameObject ("Dig2").GetComponent<SpriteRenderer> ();

				iconSprt.enabled = false;


				boxOpened.SetActive (false);
				redGlow.SetActive (false);
				yellowGlow.SetActive (false);

				// Shuffles slot positions before the first prompt; slots landing below the cutoff
				// height are hidden as well.
				shuffleArray (symbolArray);

				digSprtArr = sceneController.getSceneSprites (digNameArr);

		}


		// Update is called once per frame
		void Update ()
		{
				// Scoring starts only once the icon is placed; a click after sec reaches 0
				// restarts the round instead of scoring.
				if (swapEnable) {
						if (Input.GetMouseButtonDown(0)) {
								GameObject obj = getTouchObject (Input.mousePosition);
								print ("obj: " + obj + " : " + System.Array.IndexOf (symbolArray, obj));
								int val = System.Array.IndexOf (symbolArray, obj);
								if (obj != null && System.Array.IndexOf (symbolArray, obj) > -1) {
										if (sec == 0) {
												resetGame ();
										} else {

												if (val == RandNo) {
														rightCnt++;
														yellowGlow.transform.position = obj.transform.position;
														yellowGlow.SetActive (true);
												} else {
														rightCnt--;
														if (rightCnt < 0) {
																rightCnt = 0;		
														}
														redGlow.transform.position = obj.transform.position;
														redGlow.SetActive (true);
												}
												moveBox ();
										}
								}
						}
				}

				// Using IconInventory on the icon consumes the item, shows the icon, and disables
				// its collider so the raycast no longer hits it. It then shows the first prompt
				// and starts the countdown.
				if (!iconSet) {
						if (Input.GetMouseButtonDown(0)) {
								GameObject obj = getTouchObject (Input.mousePosition);
								if (obj == icon) {
										if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "IconInventory") {
												iconSprt.enabled = true;
												iconCldr.enabled = false;
												invScript.RemoveFromInventory (invScript.GetSelectedInv ());
												showRandSymbol ();
												swapEnable = true;
												timerRunning = true;
												showTime ();
												GameController.controller.playSound ("ButtonClick");
												StartCoroutine (startGameTimer ());
										}
								}
						}
				}

		}

		/// <summary>
		/// Called when the puzzle popup is shown; starts a tick only while a round is running.
		/// </summary>
		public void checkGameTimer ()
		{
				if (timerRunning) {
						StartCoroutine (startGameTimer ());
				}
		}

		/// <summary>
		/// Splits sec into tens and ones; e.g. sec = 27 shows digSprtArr[2] and digSprtArr[7], so
		/// sec must stay within 0..99.
		/// </summary>
		void showTime ()
		{
				int val1 = sec / 10;
				int val2 = sec % 10;
				Dig1Sprt.sprite = digSprtArr [val1];
				Dig2Sprt.sprite = digSprtArr [val2];
		}

		/// <summary>
		/// Waits a second, then, unless gameCmplt is set, takes a second off, redraws and ticks. It
		/// schedules itself again until sec reaches 0, when it shows the time-up text instead.
		/// </summary>
		IEnumerator startGameTimer ()
		{
				yield return new WaitForSeconds (1f); 
				if (!gameCmplt) {
						sec--;
						showTime ();
						GameController.controller.playSound ("Timer");
						if (sec == 0) {
								timerRunning = false;
								timeUpText.SetActive (true);
								StartCoroutine (startTimeUp ());
						} else {
								StartCoroutine (startGameTimer ());
						}
				}
		}

		IEnumerator startTimeUp ()
		{
				yield return new WaitForSeconds (4f);
				timeUpText.SetActive (false);
		}

		/// <summary>
		/// Clears progress and restarts at 29 seconds; moveBox shrinks the box back to its start
		/// size and picks a new prompt.
		/// </summary>
		void resetGame ()
		{
				rightCnt = 0;
				sec = 29;
				moveBox ();
				showTime ();
				timeUpText.SetActive (false);
				StartCoroutine (startGameTimer ());
				timerRunning = true;
		}

		void moveBox ()
		{
				// At rightCnt 0 the scale is 0.2 and the height -0.773; at 10 they are 0.6 and
				// -0.673; at 20 they are 1.0 and -0.573, and the box opens. Heights pass through
				// convertHeight.
				float scaleSize = 0.2f + 0.04f * rightCnt;
				boxClosed.transform.localScale = new Vector3 (scaleSize, scaleSize, 1f);
				boxClosed.transform.position = new Vector2 (boxClosed.transform.position.x, spriteResolver.convertHeight (-0.773f + 0.01f * rightCnt));
				if (rightCnt == 20) {
						showBoxOpen ();
				} else {
						showRandSymbol ();
				}

				StartCoroutine (hideGlow ());

		}

		IEnumerator hideGlow ()
		{
				yield return new WaitForSeconds (0.4f);
				yellowGlow.SetActive (false); 
				redGlow.SetActive (false);
		}

		void showRandSymbol ()
		{
				GameController.controller.playSound ("Blink");
				// Range(0, 3) yields 0, 1 or 2, so one pick in three reshuffles slot positions
				// first.
				int val = Random.Range (0, 3);
				if (val == 0) {
						shuffleArray (symbolArray);
				}

				// A repeat of the previous index steps to the next one, wrapping 9 to 0. A hidden
				// slot steps up to two more times; e.g. previous 9, new 9 becomes 0, and if slot 0
				// is hidden it tries 1, then 2.
				int temp = RandNo;
				RandNo = Random.Range (0, 10);

				print ("RandNo: " + RandNo);
				if (temp == RandNo) {
						nextRndNo ();
				}

				if (!symbolArray [RandNo].activeSelf) {
						nextRndNo ();
						if (!symbolArray [RandNo].activeSelf)
								nextRndNo ();
				}

				showSymbol (RandNo);
		}

		void nextRndNo ()
		{
				RandNo++;
				if (RandNo == 10) {
						RandNo = 0;
				}
		}

		/// <summary>
		/// Hides every prompt but val, makes that one transparent at once, then fades it to full
		/// alpha over one second.
		/// </summary>
		void showSymbol (int val)
		{
				for (int x=0; x<10; x++) {
						if (x == val) {
								symbol1Array [x].SetActive (true);
								iTween.FadeUpdate (symbol1Array [x], iTween.Hash ("alpha", 0f, "time", 0f));
						} else {
								symbol1Array [x].SetActive (false);
						}
				}
				iTween.FadeTo (symbol1Array [val], iTween.Hash ("alpha", 1f, "time", 1f, "easeType", "easeOutCubic"));

		}

		/// <summary>
		/// Setting gameCmplt makes a pending timer coroutine end after its wait, and clearing
		/// swapEnable stops click scoring.
		/// </summary>
		void showBoxOpen ()
		{
				GameController.controller.playSound ("BoxOpen");
				StopCoroutine (startGameTimer ());
				gameCmplt = true;
				swapEnable = false;
				boxClosed.SetActive (false);
				boxOpened.SetActive (true);
				gemYellow2.SetActive (true);
		}

		/// <summary>
		/// Casts a zero-length 2D ray at the world point under the pointer; returns the hit object,
		/// or null.
		/// </summary>
		GameObject getTouchObject (Vector2 pos)
		{
				Vector3 wp = Camera.main.ScreenToWorldPoint (pos);
				Vector2 touchPos = new Vector2 (wp.x, wp.y);
				RaycastHit2D hit=Physics2D.Raycast (touchPos, Vector2.zero); 
				if (hit) {		
						return hit.transform.gameObject;	
				}
				return null;
		}

		/// <summary>
		/// Fisher-Yates over positions: each index keeps its object and only the transforms trade
		/// places. Afterwards any object whose y is below convertHeight(-1.3) is hidden and the
		/// rest shown.
		/// </summary>
		void shuffleArray (GameObject[] ar)
		{
				for (int i = ar.Length - 1; i > 0; i--) {
						int r = Random.Range (0, i + 1);
						Vector2 tmp = ar [r].transform.position;
						ar [r].transform.position = ar [i].transform.position;
						ar [i].transform.position = tmp;
				}

				for (int x = 0; x < ar.Length; x++) {
						if (ar [x].transform.position.y < spriteResolver.convertHeight (-1.3f)) {
								ar [x].SetActive (false);
						} else {
								ar [x].SetActive (true);
						}
				}
		}


}
