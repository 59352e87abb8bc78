/*
 * Runs an 18-piece frame puzzle: Start gathers the pieces, shuffles them and hides the broken
 * glass, path and glow. Clicks forwarded by each piece reach setFrame, which selects one piece and
 * swaps it with the next one picked. A solved board disables swaps and starts an iTween chain that
 * fades the glass and then the broken glass. The chain ends with the level marked complete and the
 * path shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class FramePartsScript : MonoBehaviour 
{
	private SceneController sceneController;		
	private GameObject frameSelected;
	private int hidePrtsVr;

	private GameObject framePath;
	private GameObject glass;
	private GameObject glassBroken; 
	private GameObject glow; 

	private List<GameObject> framePartsArr = new List<GameObject>(); 
	private string[] frameNameArr = new string[18];


	private bool swapEnable = true;

	// Use this for initialization
	void Start () 
	{
		sceneController = Camera.main.GetComponent<SceneController>();	



		for(int i = 0; i < 18;i ++)
		{
			// Slot i is named Frame((i/9)+1)part((i%9)+1): slots 0 to 8 give Frame1part1 to
			// Frame1part9, and slot 10 gives Frame2part2. checkGameComplete tests the same
			// formula.
			framePartsArr.Add(sceneController.getGameObject("Frame"+((i/9)+1)+"part"+((i%9)+1)));
			frameNameArr[i] = framePartsArr[i].name;
		}

		shuffleArray(framePartsArr);

		framePath = sceneController.getGameObject("FramePath");
		glass = sceneController.getGameObject("Glass");
		glassBroken = sceneController.getGameObject("GlassBroken");
		glow = sceneController.getGameObject("Glow");

		glassBroken.SetActive(false);
		framePath.SetActive(false);
		glow.SetActive(false);
	}
	
	public void setFrame(GameObject obj)
	{
		if(swapEnable)
		{
			if(frameSelected == null)
			{
				frameSelected = obj;
				glow.transform.position = obj.transform.position;
				glow.SetActive(true);
				GameController.controller.playSound("PieceChange");
			}
			else
			{
				// Any two pieces may swap; picking the selected piece again swaps it with itself
				// and only clears the selection.
				swapImages(obj,frameSelected);
			}
		}
	}

	void swapImages(GameObject obj1, GameObject obj2)
	{
		GameController.controller.playSound("ButtonClick");
		Vector2 temp = obj1.transform.position;
		obj1.transform.position = obj2.transform.position;
		obj2.transform.position = temp;

		int indx1 = framePartsArr.IndexOf(obj2);
		int indx2 = framePartsArr.IndexOf(obj1);

		framePartsArr[indx2] = obj2;
		framePartsArr[indx1] = obj1;

		frameNameArr[indx2] = obj2.name;
		frameNameArr[indx1] = obj1.name;		

		frameSelected = null;
		glow.SetActive(false);
		checkGameComplete();
	}

	void checkGameComplete()
	{
		bool isComplete = true;
		for (int i = 0; i < framePartsArr.Count; i++)
		{			
			if(framePartsArr[i].name != "Frame"+((i/9)+1)+"part"+((i%9)+1))
			{
				isComplete = false;
				break;
			}
		}
		print(isComplete);

		if(isComplete)
		{
			showPath();
		}
	}

	void showPath()
	{
		swapEnable = false;

		hidePrtsVr = 0;

		glassBroken.SetActive(true);

		// iTween looks up the oncomplete names by string on this object, so showPathComplete and
		// showPathComplete1 must keep these exact names.
		iTween.FadeTo(glass,iTween.Hash("alpha",0.0f,"delay",1.0f,"time",2.0f,"oncomplete","showPathComplete","oncompletetarget",this.gameObject));

		GameController.controller.playSound("GlassBreak");
	}

	public void showPathComplete()
	{
		glass.SetActive(false);
		iTween.FadeTo(glassBroken,iTween.Hash("alpha",0.0f,"delay",2.0f,"time",2.0f,"oncomplete","showPathComplete1","oncompletetarget",this.gameObject));
	}

	public void showPathComplete1()
	{
		glassBroken.SetActive(false);
		sceneController.setLevelComplete();
		framePath.SetActive(true);
	}

	void shuffleArray(List<GameObject> ar)
	{
		// Fisher-Yates shuffle that swaps each pair's list slots and positions together, so every
		// slot still holds the piece drawn at that slot's place.
		for (int i = ar.Count - 1; i > 0; i--)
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
}
