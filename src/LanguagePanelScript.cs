/*
 * Lets the player pick one of four languages by tapping flags, with a glow marking the current
 * choice. A tap only moves the glow and records a tentative index. The yes button commits that
 * index to the game controller, while the back button discards it and returns to the settings
 * panel. When no language has been saved yet, the panel acts as a first-run picker: the back
 * button is hidden and confirming loads LevelScene instead of returning to settings.
 */
using UnityEngine;
using System;

public class LanguagePanelScript : MonoBehaviour {

    private SceneController sceneController;
    private GameController gameController; 
    private SpriteResolver spriteResolver;
    private SettingsPanelScript settingsPanelScript;

    /// <summary>
    /// Child object names in this order; each position is the language index passed to changeLang
    /// and setLangSelVr.
    /// </summary>
    private string[] langNmArr = new string[] {"English", "Japanies", "Russian", "Spain" };
    /// <summary>
    /// Pairs handed to setSceneDiffSprites, each child name alongside a second sprite name.
    /// </summary>
    private string[,] diffTextureArr = new string[,] {{"BackBtn3", "BackBtn"}, {"LangYesBtn", "YesBtn"}};

    private GameObject[] langArr = new GameObject[4];
    private GameObject backBtn2;
    private GameObject yesBtn;
    private GameObject flagGlow;
    private float flagx;
    private float flagy;
    private int langIndx;
    private int langtmp;

    private bool initLang;

	// Use this for initialization
	void Awake () {
        DontDestroyOnLoad(this);
	}

    void Start() {
        gameController = GameController.controller;
        spriteResolver = gameController.getSpriteResolver();
        sceneController = Camera.main.GetComponent<SceneController>();
        backBtn2 = transform.FindChild("BackBtn3").gameObject;
        yesBtn = transform.FindChild("LangYesBtn").gameObject;
        flagGlow = transform.FindChild("FlagGlow").gameObject;
        settingsPanelScript = sceneController.getGameObject("settingsPanel").GetComponent<SettingsPanelScript>();
        for (int i = 0; i < langNmArr.Length; i++) {
            langArr[i] = transform.FindChild(langNmArr[i]).gameObject;
        }
        flagx = spriteResolver.convertWidth(0.025f);
        flagy = spriteResolver.convertWidth(0.145f);

        if (GameController.controller.getLangSelVr() > -1) {
            langIndx = GameController.controller.getLangSelVr();
            
        }
        else {
            // With no saved selection, langIndx stays 0, so the glow starts on the first flag,
            // English.
            initLang = true;
            backBtn2.SetActive(false);
        }
        // The glow sits offset from the flag by flagx to the left and flagy upward, both converted
        // from fixed widths.
        flagGlow.transform.position = new Vector2(langArr[langIndx].transform.position.x - flagx, langArr[langIndx].transform.position.y + flagy);
        sceneController.setSceneDiffSprites(diffTextureArr);

        gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
	if(Input.GetMouseButtonDown(0)) {
        GameObject obj = getTouchObject(Input.mousePosition);
        print("obj: " + obj + " : " + Array.IndexOf(langArr, obj));
        int indx = Array.IndexOf(langArr, obj);
        // A tap on empty space yields null and index -1, so only flag taps change the tentative
        // choice.
        if (obj!= null && indx>-1) {
            GameController.controller.playSound("Click");
            flagGlow.transform.position = new Vector2(langArr[indx].transform.position.x - flagx, langArr[indx].transform.position.y + flagy);
            langtmp = indx;
        }

        if (obj == backBtn2) {
            // Reverting langtmp drops any unconfirmed flag choice so that it cannot be committed
            // later.
            langtmp = langIndx;
            settingsPanelScript.resetSettings(true);
            flagGlow.transform.position = new Vector2(langArr[langIndx].transform.position.x - flagx, langArr[langIndx].transform.position.y + flagy);
            gameObject.SetActive(false);
            GameController.controller.playSound("Click");
        }
        if (obj == yesBtn) {
            langIndx = langtmp;
            gameController.changeLang(langIndx);
            gameController.setLangSelVr(langIndx);
            if (initLang) {
                initLang = false;
                gameController.loadLevel("LevelScene");
            }
            else {
                settingsPanelScript.resetSettings(true);
            }
            // After the first confirmation a saved language exists, so the back button stays shown
            // from then on.
            backBtn2.SetActive(true);
            gameObject.SetActive(false);
            GameController.controller.playSound("Click");
        }
    }
	}
    private GameObject getTouchObject(Vector2 pos) {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        if (hit) {
            return hit.transform.gameObject;
        }
        return null;
    }
}
