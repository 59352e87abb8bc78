/*
 * Set up once per scene on that scene's camera. InitSceneController indexes objects by name, puts
 * each loaded scene sprite on the object of the same name, registers itself with GameController
 * and InventoryScript, and resets the shared back button. Level scripts then use it to find
 * objects, swap sprites and open popups. Any open popup shows the back button, and a tap on that
 * button hides every registered popup. Level numbers reach GameController as scene names "Scene" +
 * n.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneController : MonoBehaviour {
	#region Initialize variables
	/// <summary>
	/// Static across scenes: the first scene to see a given back button records that button's
	/// position, and every later scene puts it back there, undoing changeBackButtonPos.
	/// </summary>
	static GameObject defaultBackBtn;
	static Vector3 defaultBackBtnPos;

	bool initSet, collidersOff, levelComplete;
	string sceneName;
	GameObject backButton, bg;

	Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	Dictionary<string, Sprite> sceneSprites = new Dictionary<string, Sprite>();
	List<GameObject> popups = new List<GameObject>();
	List<Collider2D> offColliders = new List<Collider2D>();
	#endregion

	#region Setup
	void Awake () {
		// With no GameController yet, initialisation waits for a later call to
		// InitSceneController.
		if(GameController.controller != null) {
			InitSceneController();
		}
	}

	public void InitSceneController () {
		if(initSet) {
			return;
		}
		initSet = true;
		sceneName = gameObject.scene.name;

		// Kept objects are indexed too; on a name clash the loaded scene's object wins.
		foreach(GameObject obj in Resources.FindObjectsOfTypeAll<GameObject>()) {
			if(obj.scene.name == sceneName || (obj.scene.name == "DontDestroyOnLoad" && !objects.ContainsKey(obj.name))) {
				objects[obj.name] = obj;
			}
			// Every object found is checked, indexed or not, so any ReplayLevelScript gets this
			// controller.
			ReplayLevelScript replayLevelScript = obj.GetComponent<ReplayLevelScript>();
			if(replayLevelScript != null) {
				replayLevelScript.setSceneController(this);
			}
		}

		// Each indexed object that has a SpriteRenderer and shares its name with a loaded sprite
		// gets that sprite. The others keep the sprite they already had.
		foreach(Sprite sprt in getSpriteResolver().loadAssets(sceneName)) {
			sceneSprites[sprt.name] = sprt;
		}
		foreach(GameObject obj in objects.Values) {
			setSprite(obj, obj.name);
		}
		getSpriteResolver().setCamera();

		GameController.controller.setSceneController(this);
		getInventoryScript().setSceneController(this);

		backButton = GameController.controller.getBackButton();
		if(defaultBackBtn != backButton) {
			defaultBackBtn = backButton;
			defaultBackBtnPos = backButton.transform.position;
		}
		backButton.transform.position = defaultBackBtnPos;
		// Re-enabled and hidden here in case the previous scene left it disabled or showing.
		backButton.GetComponent<Collider2D>().enabled = true;
		backButton.SetActive(false);

		// The help panel reads the hint and video of the current level, so it waits for one.
		getGameObject("QuestionBtn").GetComponent<Collider2D>().enabled = GameController.controller.getCurrentLevel() > 0;

		// In the first scene InventoryScript.Start has not run yet.
		if(sceneName == "HomeScene") {
			GameController.controller.hideUpdates();
		} else {
			getInventoryScript().resetInventory();
			// The inventory shows only in level scenes, whose names start with "Scene". LevelScene
			// does not match, since it starts with "Level".
			hideshowInventory(sceneName.StartsWith("Scene"));
			hideshowMenu(true);
		}
	}

	void Update () {
		// Acts only when a popup is open and colliders are on. A back tap then closes every popup,
		// not just the last one shown.
		if(Input.GetMouseButtonDown(0) && isPopupSet() && !collidersOff && getTouchObject(Input.mousePosition) == backButton) {
			hideCurrentPopup();
		}
	}

	GameObject getTouchObject (Vector2 pos) {
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		RaycastHit2D hit = Physics2D.Raycast(new Vector2(wp.x, wp.y), Vector2.zero);
		if(hit) {
			return hit.transform.gameObject;
		}
		return null;
	}
	#endregion

	#region Objects and sprites
	public GameObject getGameObject (string name) {
		GameObject obj;
		objects.TryGetValue(name, out obj);
		return obj;
	}

	public SpriteResolver getSpriteResolver () {
		return GameController.controller.getSpriteResolver();
	}

	public InventoryScript getInventoryScript () {
		return GameController.controller.getInvObj().GetComponent<InventoryScript>();
	}

	public Sprite[] getSceneSprites (string[] names) {
		Sprite[] sprts = new Sprite[names.Length];
		for(int i = 0; i < names.Length; i++) {
			// A name with no sprite leaves null in its slot, so the result always has names.Length
			// entries.
			sceneSprites.TryGetValue(names[i], out sprts[i]);
		}
		return sprts;
	}

	public void setSceneDiffSprites (string[,] pairs) {
		// Each row holds the object name in column 0 and the sprite name in column 1. Rows with an
		// unknown object or sprite, or an object with no renderer, change nothing.
		for(int i = 0; i < pairs.GetLength(0); i++) {
			setSprite(getGameObject(pairs[i, 0]), pairs[i, 1]);
		}
	}

	void setSprite (GameObject obj, string sprtName) {
		Sprite sprt;
		if(obj != null && sceneSprites.TryGetValue(sprtName, out sprt) && obj.GetComponent<SpriteRenderer>() != null) {
			obj.GetComponent<SpriteRenderer>().sprite = sprt;
		}
	}

	public void setBg (string name) {
		bg = getGameObject(name);
	}
	#endregion

	#region Popups
	public void addPopups (string[] names) {
		foreach(string name in names) {
			GameObject popup = getGameObject(name);
			// Each name must be an indexed object, because popup is used without a null check. A
			// popup is listed only once but is hidden every time.
			if(!popups.Contains(popup)) {
				popups.Add(popup);
			}
			popup.SetActive(false);
		}
	}

	public void showPopup (string name) {
		GameObject popup = getGameObject(name);
		if(popup == null) {
			return;
		}
		// Showing an unlisted popup adds it to the list, so isPopupSet and hideCurrentPopup will
		// cover it.
		if(!popups.Contains(popup)) {
			popups.Add(popup);
		}
		popup.SetActive(true);
		backButton.SetActive(true);
	}

	public void hidePopup (string name) {
		GameObject popup = getGameObject(name);
		// The back button stays visible while any other popup is still active.
		if(popup == null || !popup.activeSelf) {
			return;
		}
		popup.SetActive(false);
		if(!isPopupSet()) {
			backButton.SetActive(false);
		}
	}

	public void hideCurrentPopup () {
		foreach(GameObject popup in popups) {
			popup.SetActive(false);
		}
		backButton.SetActive(false);
	}

	public bool isPopupSet () {
		foreach(GameObject popup in popups) {
			// Uses activeInHierarchy, so a popup whose parent is hidden counts as closed.
			if(popup.activeInHierarchy) {
				return true;
			}
		}
		return false;
	}
	#endregion

	#region Back button, inventory, menu, colliders
	public void changeBackButtonPos (float x, float y) {
		backButton.transform.position = new Vector2(getSpriteResolver().convertWidth(x), getSpriteResolver().convertHeight(y));
	}

	public void ResetBackbtn (bool val) {
		backButton.GetComponent<Collider2D>().enabled = val;
	}

	public void hideShowBackbtn (bool val) {
		backButton.SetActive(val);
	}

	public void hideshowInventory (bool val) {
		GameController.controller.getInvObj().SetActive(val);
	}

	public void hideshowMenu (bool val) {
		GameController.controller.getrMenuItems().SetActive(val);
	}

	// false turns off the scene's enabled colliders (repeats add to them); true turns those back on.
	public void resetAllColliders (bool val) {
		// collidersOff also makes Update ignore back-button taps until colliders are turned back
		// on.
		collidersOff = !val;
		if(!val) {
			foreach(GameObject obj in Resources.FindObjectsOfTypeAll<GameObject>()) {
				// Only this scene's objects are affected; objects kept in DontDestroyOnLoad keep
				// their colliders.
				if(obj.scene.name == sceneName) {
					foreach(Collider2D col in obj.GetComponents<Collider2D>()) {
						if(col.enabled) {
							col.enabled = false;
							offColliders.Add(col);
						}
					}
				}
			}
		} else {
			foreach(Collider2D col in offColliders) {
				col.enabled = true;
			}
			offColliders.Clear();
		}
	}
	#endregion

	#region Levels and gems
	public void LoadLevel (int level) {
		GameController.controller.setCurrentLevel(level);
		GameController.controller.loadLevel("Scene" + level);
	}

	public void LoadNextLevel () {
		// For example, from level 5 this loads Scene6.
		LoadLevel(GameController.controller.getCurrentLevel() + 1);
	}

	public void ReplayLevel () {
		GameController.controller.loadLevel("Scene" + GameController.controller.getCurrentLevel());
	}

	public void setLevelComplete () {
		levelComplete = true;
	}

	public void AddGem (GameObject gem) {
		GameController.controller.addGem(gem);
		gem.SetActive(false);
	}

	public bool gemCollected () {
		// Levels count from 1, so level 1 reads index 0 of the gem array.
		return GameController.controller.getgemActArray()[GameController.controller.getCurrentLevel() - 1];
	}
	#endregion
}
