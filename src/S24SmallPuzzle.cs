/*
 * Gives the scene controller a table of alternate sprite names at start. When clicked with no
 * popup showing, it shifts the back button and opens the "PuzzleBg" popup.
 */
using UnityEngine;

public class S24SmallPuzzle : MonoBehaviour {
   SceneController sceneController;
   /// <summary>
   /// Each row pairs an object name with a second sprite name. All six clips share one second name,
   /// and all six press effects share another.
   /// </summary>
   string[,] diffTextureArr = new string[,]{{"ClipClosed1","ClipClosed"},{"ClipClosed2","ClipClosed"},{"ClipClosed3","ClipClosed"},{"ClipClosed4","ClipClosed"},{"ClipClosed5",
   "ClipClosed"},{"ClipClosed6","ClipClosed"},{"StonePressEffect1","StonePressEffect"},{"StonePressEffect2","StonePressEffect"},{"StonePressEffect3","StonePressEffect"},{"StonePressEffect4","StonePressEffect"},{"StonePressEffect5","StonePressEffect"},
   {"StonePressEffect6","StonePressEffect"},{"VioletSymbolInv","VioleteSymbolInv"},{"YellowSymbolInv","yellowSymbolInv"}};

	void Start () 
 	{
	  sceneController = Camera.main.GetComponent<SceneController>();
	  sceneController.setSceneDiffSprites(diffTextureArr);	   
	}
	
	void OnMouseDown()
    {
	   if(!sceneController.isPopupSet())
	   {
		  sceneController.changeBackButtonPos(-2.1f,0f);
		  sceneController.showPopup("PuzzleBg");   
	   }
	}
}
