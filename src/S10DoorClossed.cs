/*
 * The locked door of this scene. At start it registers the key's inventory object, hides the
 * opened door and passes its name-to-sprite table to the scene controller. A tap with "S10KeyInv"
 * selected, while no popup is set, uses up the key, completes the level and swaps the closed door
 * for the opened one.
 */
using UnityEngine;

public class S10DoorClossed : MonoBehaviour {
	
	private SceneController sceneController;
	private InventoryScript invScript;
	private GameObject doorOpened,keyInv;
	/// <summary>
	/// Each row pairs a scene object name with a sprite name. Several objects share one sprite: all
	/// six highlights use SymbolSelect, and gem6 to gem8 all use gem2.
	/// </summary>
	private string[,] diffTextureArr = new string[,] {{"SymbolSelect1","SymbolSelect"},
		                                              {"SymbolSelect2","SymbolSelect"},
		                                              {"SymbolSelect3","SymbolSelect"},
		                                              {"SymbolSelect4","SymbolSelect"},
		                                              {"SymbolSelect5","SymbolSelect"},
		                                              {"SymbolSelect6","SymbolSelect"},
		
		                                              {"gem6","gem2"},
		                                              {"gem7","gem2"},
		                                              {"gem8","gem2"},
		                                              {"gem9","gem1"},
		                                              {"gem10","gem1"},
		                                              {"gem11","gem1"},
		                                              {"gem12","gem3"},
		                                              {"gem13","gem3"},
		                                              {"gem14","gem3"},
		                                              {"gem15","gem4"},
		                                              {"gem16","gem4"},
		                                              {"gem17","gem4"},
		                                              {"gem18","gem5"},
		                                              {"gem19","gem5"},
		                                              {"gem20","gem5"},
		
		                                              {"symbol11","symbol1"},
		                                              {"symbol12","symbol2"},
		                                              {"symbol13","symbol3"},
		                                              {"symbol14","symbol4"},
		                                              {"symbol15","symbol5"},
		                                              {"symbol16","symbol6"},
		                                              {"symbol17","symbol7"},
		                                              {"symbol18","symbol8"},
		                                              {"symbol19","symbol9"},
		                                              {"symbol20","symbol10"},
	};

	// Use this for initialization
	void Start () {
		sceneController = Camera.main.GetComponent<SceneController>();
		invScript = sceneController.getInventoryScript();
		doorOpened = sceneController.getGameObject("DoorOpened");
		keyInv = sceneController.getGameObject ("S10KeyInv");
		invScript.addInvObject(keyInv);
		doorOpened.SetActive(false);

		// Hands over the same table format that LevelsScript uses for its gems.
		sceneController.setSceneDiffSprites (diffTextureArr);
	}

	void OnMouseDown () {
				// Taps are ignored while a popup is set, so the door can't be used behind one.
				if (!sceneController.isPopupSet ()) {
						// The null check comes before the name check, so a tap with nothing
						// selected does nothing.
						if (invScript.GetSelectedInv () != null && invScript.GetSelectedInv ().name == "S10KeyInv") {
								// The key is removed while it is still the selected item, before
								// the door objects are swapped.
								invScript.RemoveFromInventory (invScript.GetSelectedInv ());
								sceneController.setLevelComplete ();
								doorOpened.SetActive (true);
								gameObject.SetActive (false);
						}
				}
	}
}
