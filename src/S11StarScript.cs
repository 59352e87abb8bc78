/*
 * Judges the star-ordering puzzle, which StarScript on each star calls on press and release. A
 * star dropped on the target area gets the next placement number and snaps to one fixed spot. A
 * star dropped elsewhere loses its number and tweens home. Once all eight numbers meet the order
 * rules, the board fades out and the callback opens the door and closes the popup.
 */
using UnityEngine;

public class S11StarScript : MonoBehaviour 
{
	private SceneController sceneController;
	private SpriteResolver spriteResolver;
	private GameObject openedDoor;

	private Rect starRect;
	private int starindx;

	private GameObject[] starArray = new GameObject[8];
	private Vector2[] starPosArray = new Vector2[8];
	private SpriteRenderer[] starSprieArr = new SpriteRenderer[8];
	/// <summary>
	/// starVal[i] is 0 while star i is off the target, or else its placement number; starindx
	/// counts the stars now placed.
	/// </summary>
	private int[] starVal = new int[8];

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();	
		spriteResolver = sceneController.getSpriteResolver();
		openedDoor = sceneController.getGameObject("OpenedDoor");

		for(int i = 0; i < starArray.Length; i++)
		{
			starArray[i] = sceneController.getGameObject("star"+(i+1));
			starPosArray[i] = starArray[i].transform.position;
			starSprieArr[i] = starArray[i].GetComponent<SpriteRenderer>();
			print(starArray[i].transform.position);
		}

		starRect = new Rect(spriteResolver.convertWidth(-0.76f),spriteResolver.convertHeight(0.73f),
		                    spriteResolver.convertWidth(0.7f),spriteResolver.convertHeight(0.7f));
	}

	public void checkStarRelease(GameObject obj)
	{
		Rect checkRect = new Rect(obj.transform.position.x - spriteResolver.convertWidth(0.405f),
		                          obj.transform.position.y + spriteResolver.convertHeight(0.43f),
		                          spriteResolver.convertWidth(0.81f),
		                          spriteResolver.convertHeight(0.86f));

		int indx = System.Array.IndexOf(starArray,obj);


		if(starRect.Overlaps(checkRect))
		{
			if(starVal[indx] == 0)
			{
				starindx++;
				starVal[indx] = starindx;
				resetzVal();
				checkComplete();
			}

			obj.transform.position = new Vector2(spriteResolver.convertWidth(-0.45f),spriteResolver.convertHeight(0.333f));
			GameController.controller.playSound("Click2");
		}
		else
		{
			if(starVal[indx] > 0)
			{
				// Removing a star lowers the count but leaves the other stars' numbers as they
				// are, so after removing number 2 of three, the next star placed also gets 3.
				starindx--;
				starVal[indx] = 0;
				resetzVal();
				starSprieArr[indx].sortingOrder = 1;
			}
			iTween.MoveTo(obj,iTween.Hash("x",starPosArray[indx].x,"y",starPosArray[indx].y, "easeType","easeOutCubic","time",1.0f));
		}
	}

	void resetzVal()
	{
		for(int i = 0; i < starVal.Length; i ++)
		{
			// The latest placed star goes to z 0 and every other star to z 1; when starindx is 0,
			// every unplaced star matches and also goes to z 0.
			if(starVal[i] == starindx)
			{
				starArray[i].transform.position = new Vector3(starArray[i].transform.position.x,starArray[i].transform.position.y,0f);
			}
			else
			{
				starArray[i].transform.position = new Vector3(starArray[i].transform.position.x,starArray[i].transform.position.y,1f);
			}
		}
	}

	public void changeSortingOrder(GameObject obj)
	{
		int indx = System.Array.IndexOf(starArray,obj);
		print("indx: "+ indx);

		if(indx > -1)
		{
			// Draws the pressed star at order starindx plus 2, for example 5 with three stars
			// placed.
			starSprieArr[indx].sortingOrder = starindx+2;
		}
	}

	void checkComplete()
	{
		bool isComplete = true;
		for(int i = 0; i < starVal.Length; i ++)
		{
			print("starVal: "+ starVal[i]);
			if(starVal[i] == 0){
				isComplete = false;
			}
			// Stars 6, 7 and 8 must be placed sixth, seventh and eighth, and star 1 fourth or
			// fifth; if star 1 is fourth, star 5 must be fifth. The order 2, 3, 4, 1, 5, 6, 7, 8
			// passes.
			if(i == 5 || i == 6 || i == 7){
				if(starVal[i] != i +1){					
					isComplete = false;
				}
			}
			if(i == 0 && (starVal[i] != 5 && starVal[i] != 4)){
				isComplete = false;
			}
			if(i == 0 && (starVal[i] == 4 && starVal[4] != 5)){
				isComplete = false;
			}
			print("starArr: "+ starVal[i]);
		}

		if(isComplete)
		{
			GameController.controller.playSound("SymbolClueFound");
			for(int i = 0; i < starArray.Length; i ++)
			{
				starArray[i].transform.position = new Vector3(starArray[i].transform.position.x,starArray[i].transform.position.y,0f);
				starSprieArr[i].GetComponent<BoxCollider2D>().enabled = false;
			}

			sceneController.ResetBackbtn(false);
			// iTween finds showDoorOpencomplete by name on this object, so it must keep that name;
			// the back button stays off until it runs.
			iTween.FadeTo(gameObject,iTween.Hash("alpha",0.0f,"time",2.0f,"includechildren",true,"oncomplete", "showDoorOpencomplete","oncompletetarget",this.gameObject));
		}
	}

	public void showDoorOpencomplete()
	{
		sceneController.ResetBackbtn(true);
		sceneController.setLevelComplete();
		openedDoor.SetActive(true);

		sceneController.hideCurrentPopup();

		iTween.FadeUpdate(gameObject,iTween.Hash("alpha",1.0f,"time",0.0f));
	}

}
