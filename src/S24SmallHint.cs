/*
 * Hides the stone glow at start and registers four popup names with the scene controller. A click
 * with no popup open shifts the back button and shows the sculpture-stone hint popup.
 */
using UnityEngine;

public class S24SmallHint : MonoBehaviour {
    SceneController sceneController;
    GameObject stoneGlow;


    void Start () 
 	{
	   sceneController = Camera.main.GetComponent<SceneController>();
	   stoneGlow = sceneController.getGameObject("StoneGlow");
	   stoneGlow.SetActive(false);	   
	   sceneController.addPopups(new string[]{"PuzzleBg","SculpureZoomed","StoneBg","HintBgForSculptureStone"});     
	}
	
	void OnMouseDown()
    {
	   if(!sceneController.isPopupSet())
	   {
	      sceneController.changeBackButtonPos(-2.1f,0f);
	      sceneController.showPopup("HintBgForSculptureStone");
	   }
	}
}
