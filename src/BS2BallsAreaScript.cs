/*
 * Clicking this area swings eight balls, found by the names Ball1 to Ball8, each to a random side
 * and back, and hands the chosen sides to the smallBallArea component. Each swing is two iTween
 * rotations chained by completion callbacks. Clicks are ignored until all eight return swings have
 * reported back.
 */
using UnityEngine;

public class BS2BallsAreaScript : MonoBehaviour 
{
	private SceneController sceneController;
	private smallBallArea smallballArea;

	private GameObject[] ballsArr=new GameObject[8];
	/// <summary>
	/// Holds -1 until the first click; after that each entry is 0 for a ball swung to +40 degrees
	/// and 1 for a ball swung to -40.
	/// </summary>
	private int[] ballDirArr = new int[]{-1, -1, -1, -1, -1, -1, -1, -1};
	private bool clickEnable = true;
	private int rotVr;

	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();
		smallballArea = sceneController.getGameObject("smallBallArea").GetComponent<smallBallArea>();
		for(int i=0;i<ballsArr.Length;i++)
		{
			ballsArr[i] = sceneController.getGameObject("Ball"+(i+1));
		}
	}

	void OnMouseDown()
	{
		if(clickEnable)
		moveBalls();
	}

	private void moveBalls()
	{
		GameController.controller.playSound("Pendulum");
		clickEnable = false;
		int dir=0;float angl=0;
		rotVr=0;
		for(int i=0;i<ballsArr.Length;i++)
		{
			// The integer overload of Random.Range excludes its upper bound, so dir is only ever 0
			// or 1.
			dir = Random.Range(0,2);
			ballDirArr[i] = dir;
			if(dir == 0)
			angl = 40;
			else
			angl = -40;

			iTween.RotateTo(ballsArr[i],iTween.Hash("z",angl,"easeType","easeOutCubic"
			                                        ,"time",2f,"oncomplete","onRotcomplete"
			                                        ,"oncompletetarget",this.gameObject,"oncompleteparams",ballsArr[i]));

		}

		smallballArea.setballDirArr(ballDirArr);
	}
	public void onRotcomplete(GameObject obj)
	{
		int indx = System.Array.IndexOf(ballsArr,obj);
		iTween.RotateTo(obj,iTween.Hash("z",0,"easeType","easeOutCubic"
		                                ,"time",2f,"oncomplete","onRotcomplete1"
		                                ,"oncompletetarget",this.gameObject));
	}
	public void onRotcomplete1()
	{
		rotVr++;
		// Each of the eight balls finishes exactly one return swing per click, so reaching 8 means
		// every ball is back at rest.
		if(rotVr == 8)
		{
			clickEnable = true;
		}
	}
}
