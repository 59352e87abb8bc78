/*
 * Runs a ten-piece sculpture swap puzzle. Start collects S17Sculpture1 to 10, then shuffles the
 * array and the pieces' positions together, so each array slot keeps matching a fixed spot. While
 * swapping is enabled, Update raycasts each left click. The first sculpture hit is selected and
 * marked by the glow; the second is swapped with it, in the array and on screen. checkComplete
 * then tests the layout, and a match stops swapping and shows the green stone.
 */
using UnityEngine;

public class S17SculptureScript : MonoBehaviour
{
	
	SceneController sceneController;
	GameObject selectedObj;
	GameObject greenStone;
	GameObject sculptureGlow;
	GameObject[] sculptureArray =  new GameObject[10];

	string[] gemColArray =  new string[20];

	GameObject[] symbolArray =  new GameObject[10];
	int[] symbolRandArr = new int[]{-1, -1, -1, -1, -1, -1};
	Vector2[] symbolPosArr =  new Vector2[6];

	/// <summary>
	/// Set to false once the puzzle is solved, which makes Update ignore all further clicks.
	/// </summary>
	bool swapEnable = true;

	// Use this for initialization
	void Start ()
	{

		sceneController = Camera.main.GetComponent <SceneController> ();

		for (int i = 0; i < sculptureArray.Length; i++) {

			sculptureArray [i] = sceneController.getGameObject ("S17Sculpture" + (i + 1));
			print ("sculptureArray: " + sculptureArray [i]);
		}

		greenStone = sceneController.getGameObject ("GreenStone");
		sculptureGlow = sceneController.getGameObject ("SculptureGlow");
		sculptureGlow.SetActive (false);

		shuffleArray (sculptureArray);
	}

	// Update is called once per frame
	void Update ()
	{
		if (swapEnable) {

			if (Input.GetMouseButtonDown (0)) {
				GameObject obj = getTouchObject (Input.mousePosition);
			print ("obj: " + obj + " : " + System.Array.IndexOf (sculptureArray, obj));
				if (obj != null && System.Array.IndexOf (sculptureArray, obj) > -1) {
					
					// Clicking the selected piece again reaches swapSculpture with the same
					// object. It swaps with itself, so nothing moves and the piece is just
					// deselected.
					if (selectedObj == null) {
						
						selectedObj = obj;
						sculptureGlow.transform.position = obj.transform.position;
						sculptureGlow.SetActive (true);
						GameController.controller.playSound ("PieceChange");
					} else {

						swapSculpture (obj);
					}

				}
			}
		}
	}

	void swapSculpture (GameObject obj)
	{

		GameController.controller.playSound ("ButtonClick");
		int selIdx = System.Array.IndexOf (sculptureArray, selectedObj);
		int objIdx = System.Array.IndexOf (sculptureArray, obj);
		// Swapping both the array entries and the positions keeps slot i tied to the same spot on
		// screen.
		sculptureArray [selIdx] = obj;
		sculptureArray [objIdx] = selectedObj;

		Vector2 tempPos = selectedObj.transform.position;
		selectedObj.transform.position = obj.transform.position;
		obj.transform.position = tempPos;

		selectedObj = null;
		sculptureGlow.SetActive (false);

		checkComplete ();
	}

	void checkComplete ()
	{

		bool cmplt = true;
		for (int i = 0; i < sculptureArray.Length; i++) {

			// Pieces k and k+5 are interchangeable. For example, slot 0 accepts S17Sculpture1 or
			// S17Sculpture6, and slot 7 accepts S17Sculpture8 or S17Sculpture3.
			if (i < 5) {
			
				if (sculptureArray [i].name != "S17Sculpture" + (i + 1) &&
				    sculptureArray [i].name != "S17Sculpture" + (i + 6)) {

					print ("i: " + i + " sculptureArray: " + sculptureArray [i]);
					cmplt = false;
					break;
				}
			}
			else if (sculptureArray [i].name != "S17Sculpture" + (i + 1)
				&& sculptureArray [i].name != "S17Sculpture" + (i - 4)) {
				print ("i: " + i + " sculptureArray: " + sculptureArray [i]);
				cmplt = false;
				break;
			}
		}

		print ("cmplt: " + cmplt);
		if (cmplt) {

			GameController.controller.playSound ("SculptureGemFound");
			swapEnable = false;
			greenStone.SetActive (true);
		}
	}

	GameObject getTouchObject (Vector2 pos)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint (pos);
		Vector2 touchPos = new Vector2 (wp.x, wp.y);
		// A 2D raycast with a zero direction returns the collider under the point, if there is
		// one.
		RaycastHit2D hit = Physics2D.Raycast (touchPos, Vector2.zero);
		if (hit) {
			return hit.transform.gameObject;
		}
		return null;
	}

	void shuffleArray(GameObject[] ar)
	{
		
		// This is a Fisher-Yates shuffle. Random.Range with ints excludes its upper bound, so r
		// runs from 0 to i. The positions of the two swapped objects are exchanged too, so each
		// object moves to the spot of its new slot.
		for (int i = ar.Length - 1; i > 0; i--) {
			
			int r = Random.Range (0, (i + 1));
			GameObject tmp = ar [r];
			ar [r] = ar [i];
			ar [i] = tmp;
			Vector2 tmpVec = ar [r].transform.position;
			ar [r].transform.position = tmp.transform.position;
			tmp.transform.position = tmpVec;
		}
	}

}
