/*
 * Keeps the 32 gem icons in the settings panel in step with the controller's gem flags. Start
 * finds the children GemIcon1 to GemIcon32 and shows each one according to the saved flags. It
 * registers itself so that addGem can call activateGems, and it passes the name pairs to the scene
 * controller.
 */
using UnityEngine;

public class GemPanelScript : MonoBehaviour {
	SceneController sceneController;
	GameController gameController;

	GameObject[] gemArray = new GameObject[32];

	/// <summary>
	/// Pairs of object name and sprite name handed to setSceneDiffSprites. The gem rows follow the
	/// same colour groups as GemCollectScript.
	/// </summary>
	string[,] diffTextureArr = {{"GemIcon1", "GemGreen1"}, {"GemIcon2", "GemPink1"}, {"GemIcon3", "GemPurple1"}, {"GemIcon4", "GemPurple1"},
								{"GemIcon5", "GemPink1"}, {"GemIcon6", "GemPink1"}, {"GemIcon7", "GemBlue1"}, {"GemIcon8", "GemGreen1"},
								{"GemIcon9", "GemGreen1"}, {"GemIcon10", "GemPurple1"}, {"GemIcon11", "GemBlue1"}, {"GemIcon12", "GemGreen1"}, 
								{"GemIcon13", "GemPurple1"}, {"GemIcon14", "GemBlue1"}, {"GemIcon15", "GemBlue1"}, {"GemIcon16", "GemBlue1"},
								{"GemIcon17", "GemPink1"}, {"GemIcon18", "GemGreen1"}, {"GemIcon19", "GemPink1"}, {"GemIcon20", "GemBlue1"},
								{"GemIcon21", "GemBlue1"}, {"GemIcon22", "GemPurple1"}, {"GemIcon23", "GemPink1"}, {"GemIcon24", "GemPink1"},
								{"GemIcon25", "GemGreen1"}, {"GemIcon26", "GemGreen1"}, {"GemIcon27", "GemPink1"}, {"GemIcon28", "GemGreen1"},
								{"GemIcon29", "GemBlue1"}, {"GemIcon30", "GemGreen1"}, {"GemIcon31", "GemPurple1"}, {"GemIcon32", "GemPurple1"},
								{"Lock1", "Lock"}, {"WTPanel", "Panel"}, {"WTPanelBg", "Help"},
								{"settingsPanelBg", "Help"}, {"BackBtn2", "BackBtn"}, {"AdFreeBuy1", "AdFreeBuy"}
								};

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		gameController = GameController.controller;

		bool[] gemActArr = GameController.controller.getgemActArray();

		// gemActArr must hold at least 32 flags, with index i matching GemIcon(i+1).
		for(int i = 0; i < gemArray.Length; i++) {
			gemArray[i] = transform.FindChild("GemIcon" + (i+ 1)).gameObject;

			print("GemIcon: " + gemArray[i]);

			if(gemActArr[i]) {
				gemArray[i].SetActive(true);
			} else {
				gemArray[i].SetActive(false);
			}
		}

		gameController.setGemPanelScript(gameObject.GetComponent<GemPanelScript>());
		sceneController.setSceneDiffSprites(diffTextureArr);
	}

	public void activateGems () {
		bool[] gemActArr = GameController.controller.getgemActArray();
		print("gameObject: " + gameObject);
		// While the parent panel is hidden nothing changes; a later call made while it is active
		// applies the flags.
		if(gameObject.transform.parent.gameObject.activeSelf) {
			for(int i = 0; i < gemArray.Length; i++) {
				print("gemActArr: " + gemArray[i] + " : " + gemActArr[i] + " : " + i);
				if(gemArray[i] != null) {
					gemArray[i].SetActive(gemActArr[i]);
				}
			}
		}
	}
}
