/*
 * Registers puzzleBg and MummyBg as popups, hands the scene controller the diffTextureArr name
 * pairs, and keeps the S30PuzzleScript found on puzzleBg. Clicking this object while no popup is
 * open shows the puzzle popup and lets the puzzle resume its countdown if a round was running.
 */
using UnityEngine;

public class S30SmallPuzzle : MonoBehaviour
{
		private SceneController sceneController;
		private S30PuzzleScript s30PuzzleScript;

		/// <summary>
		/// Name pairs passed to setSceneDiffSprites; each row pairs its first name with its second,
		/// e.g. Dust2 through Dust12 all pair with Dust1.
		/// </summary>
		private string[,] diffTextureArr = new string[,]{
				{ "IconZoomed", "Icon"},
				{ "Dust2", "Dust1"},
				{ "Dust3", "Dust1"},
				{ "Dust4", "Dust1"},
				{ "Dust5", "Dust1"},
				{ "Dust6", "Dust1"},
				{ "Dust12", "Dust1"},
				{ "Dust11", "Dust1"},
				{ "Dust10", "Dust1"},
				{ "Dust9", "Dust1"},
				{ "Dust8", "Dust1"},
				{ "Dust7", "Dust1"},
				{ "GemYellow2", "GemYellow1"},
				{"Symbol11","Symbol1"},
				{"Symbol12","Symbol2"},
				{"Symbol13","Symbol3"},
				{"Symbol14","Symbol4"},
				{"Symbol15","Symbol5"},
				{"Symbol16","Symbol6"},
				{"Symbol17","Symbol7"},
				{"Symbol18","Symbol8"},
				{"Symbol19","Symbol9"},
				{"Symbol20","Symbol10"},
				{"GemBlue2","GemBlue1"},
				{"GemBlue3","GemBlue1"},
				{"GemBlue4","GemBlue1"},
				{"GemBlue5","GemBlue1"},
				{"GemBlue6","GemBlue1"},
				{"GemBlue7","GemBlue1"},
				{"GemPink2","GemPink1"},
				{"GemPink3","GemPink1"},
				{"GemPink4","GemPink1"},
				{"GemPink5","GemPink1"},
				{"GemGreen2","GemGreen1"},
				{"GemGreen3","GemGreen1"},
				{"GemGreen4","GemGreen1"},
				{"GemGreen5","GemGreen1"},
				{"GemGreen6","GemGreen1"},
				{"GemPink6","GemPink1"},
				{"GemPink7","GemPink1"},
				{"GemBlue8","GemBlue1"},
				{"GemBlue9","GemBlue1"},
				{"GemBlue10","GemBlue1"},
				{"GemBlue11","GemBlue1"},
				{"GemBlue12","GemBlue1"},
				{"GemBlue13","GemBlue1"},
				{"GemBlue14","GemBlue1"},
				{"GemPink8","GemPink1"},
				{"GemPink9","GemPink1"},
				{"GemPink10","GemPink1"},
				{"GemPurple2","GemPurple1"},
		};
	
		// Use this for initialization
		void Start ()
		{
				sceneController = Camera.main.GetComponent<SceneController> ();
				sceneController.addPopups (new string[]{ "puzzleBg", "MummyBg" });

				s30PuzzleScript = sceneController.getGameObject ("puzzleBg").GetComponent<S30PuzzleScript> ();
				sceneController.setSceneDiffSprites (diffTextureArr);

		}

		void OnMouseDown ()
		{
				// Clicks are ignored while any popup is showing.
				if (!sceneController.isPopupSet ()) {
						sceneController.showPopup ("puzzleBg");
						s30PuzzleScript.checkGameTimer ();
				}
		}

}
