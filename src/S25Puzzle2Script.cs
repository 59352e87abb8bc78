/*
 * Runs a rotation puzzle of nine tiles, Puzzle1 to Puzzle9. Start turns each one to a random
 * quarter step. Each click advances a tile by a quarter turn with a two-second tween, and every
 * finished tween checks whether all tiles sit at zero degrees. When they do, input stops and each
 * tile fades out and is deactivated.
 */
using UnityEngine;

public class S25Puzzle2Script : MonoBehaviour {

	SceneController sceneController;
	

	bool game1Complete = false;


	GameObject[] symbolObjArr = new GameObject[9];
	/// <summary>
	/// Quarter-turn step for each tile, 0 to 3; the tile's angle is the step times 90.
	/// </summary>
	int[] symbolRotArr = new int[9];

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController> ();

		for (int i=0;i<symbolObjArr.Length;i++)
		{
			symbolObjArr[i] = sceneController.getGameObject("Puzzle"+(i+1));
			rotateSymbl (symbolObjArr[i], i);
		}
	}

	void rotateSymbl(GameObject obj, int indx)
	{
		// Random.Range with int bounds excludes 3, so tiles start at 0, 90 or 180 degrees.
		symbolRotArr [indx] = Random.Range (0, 3);
		obj.transform.eulerAngles = new Vector3 (0, 0, symbolRotArr[indx]*90);
	}

	// Update is called once per frame
	void Update () {
		if(!game1Complete)
		{
			if(Input.GetMouseButtonDown(0))
			{
				GameObject selObj = getTouchObject(Input.mousePosition);
				if(selObj != null)
				{
					int objIndx = System.Array.IndexOf(symbolObjArr, selObj);
					if(objIndx > -1)
					{
						symbolRotArr[objIndx]++;
						// Wraps 3 back to 0, so a tile at 270 degrees tweens to 0.
						if(symbolRotArr[objIndx] == 4)
						{
							symbolRotArr[objIndx] = 0;
						}
						float angle = selObj.transform.eulerAngles.z;
						// checkpzlComplete runs when the tween ends, so the check sees the final
						// angle rather than one partway through.
						iTween.RotateTo (selObj, iTween.Hash("z", symbolRotArr[objIndx]*90, "easeType", "easeOutCubic", "time", 2f, "oncomplete", "checkpzlComplete", "oncompletetarget", this.gameObject));
						GameController.controller.playSound ("ButtonClick");
					}
				}
			}
		}
	}

	public void checkpzlComplete()
	{
		bool setCmplt = true;
		for(int i=0;i<symbolObjArr.Length;i++)
		{
			// A solved tile reads about 0 degrees, or just under 360 after a wrap, so the
			// tolerance is measured on both sides of zero.
			if(Mathf.Abs(Mathf.DeltaAngle(0f, symbolObjArr[i].transform.eulerAngles.z)) > 1f)
			{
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
		for (int i=0;i<symbolObjArr.Length;i++)
		{
			// oncompleteparams passes each tile to symbolcomplete, which deactivates it once its
			// fade is done.
			iTween.FadeTo (symbolObjArr[i], iTween.Hash("alpha", 0f, "time", 2f, "oncomplete", "symbolcomplete", "oncompletetarget", this.gameObject, "oncompleteparams", symbolObjArr[i]));
		}
		game1Complete = true;
		GameController.controller.playSound ("SymbolClueFound");
	}

	public void symbolcomplete(GameObject obj)
	{
		obj.SetActive (false);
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
}
