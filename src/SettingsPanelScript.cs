/*
 * Runs the in-game help, settings and gem overlay: it opens in one of three modes, fades its parts
 * in, and turns taps on its sprites into calls on the shared GameController. Start collects every
 * child and scene object once, by name, and registers the text sprites with GameController. Update
 * raycasts each mouse press to find the tapped sprite and compares it against the stored fields.
 * In help mode the player can reveal a hint, open a walkthrough video or buy walkthrough credit. A
 * purchase goes through wtBuy, which records which offer was chosen, and the public wtBuyComplt
 * reads that record when the purchase is reported back.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// Because Awake marks this object to survive scene loads, its fields keep the objects found in
/// Start, and setSceneController is the way to attach the controller of a newly loaded scene.
/// </summary>
public class SettingsPanelScript : MonoBehaviour
{
    private SceneController sceneController;
    private SpriteResolver spriteResolver;
    private GameObject frame;
    private GameObject settings;
    private GameObject gemPanel;
    private GameObject soundOn;
    private GameObject soundOff;
    private GameObject musicOn;
    private GameObject musicOff;
    private GameObject hintBtn;
    private GameObject hints;
    private GameObject panel;
    private GameObject yesBtn;
    private GameObject noBtn;
    private GameObject walkthroughBtn;
    private GameObject settingsPnlBg;
    private GameObject backBtn1;
    private GameObject replay;
    private GameObject settingsBtns;
    private GameObject levelSelectBtn;
    private GameObject hintPanel;
    private GameObject buyBtn;
    private GameObject lck;
    private GameObject lck1;
    private GameObject wt4Buy;
    private GameObject wt10Buy;
    private GameObject wt20Buy;
    private GameObject buyPanel;
    private GameObject wTPanel;
    private GameObject watchPopup;
    private GameObject close;
    private GameObject wTNumDisplay;
    private GameObject thanksPlay;
    private GameObject rateUs1;
    private GameObject adsFree;
    private GameObject adFreeBuy;
    private GameObject adFreeBuy1;
    private GameObject mailUs;
    private GameObject fBLike;
    private GameObject fBShare;
    private GameObject languageSelect;
    private GameObject languagePanel;
    private GameObject replayConfirm;
    private GemPanelScript gemPanelScript;
    private GameController gameController;
    private WTNumDisplay wTNumDisplayspt;
    /// <summary>
    /// Set when a walkthrough video has been opened; showPanel and checkWtShow clear it.
    /// </summary>
    private bool wtshow = false;
    /// <summary>
    /// Video IDs indexed by the zero-based level number (crntLvl); the full watch URL is built by
    /// appending one of them to the YouTube base address.
    /// </summary>
    string[] videoStr = {"K2igEB_1fhA", "UtWX9GzMYzk", "12RRr11I18Y", "hF5-OtDXyQg", "8ccx_qkJiU0", "U7XS-fL1DN4", "TP4I7qHYzqg", "9o0w42nI3h0", "_yqlZ-npAMU", "QMhndovO9n4", "CQfWtf43d3Q", "_pracJefi70", "bCm7YJpDz6A", "LlG5hOlCbmU", "KUkag_2ipGg", "UrugR7CGXUA", "YWKOr-kj_wA", "amCGpy839FU", "kYLPbVJC4NY", "tMjUQxVQfaI", "LSs_5x0I8ts", "ntqrYX_MGkE", "IHI-3Btidl4", "CfO8W598bJ8", "FkZ9BSYKkqY", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
    /// <summary>
    /// One hint sprite per level, filled in Start and indexed by the same zero-based level as
    /// videoStr.
    /// </summary>
    private GameObject[] hintsArr = new GameObject[32];
    /// <summary>
    /// While true, Update ignores the settings buttons (sound, music, rate, ad-free, replay, level
    /// select, language); it is only changed through resetSettings.
    /// </summary>
    private bool langSelPopupSet = false;
    /// <summary>
    /// Records whether the last wtBuy call was the watch-popup offer (index 3), so that wtBuyComplt
    /// knows whether to play a video or go back to the hint panel.
    /// </summary>
    private bool watchPopupSet = false;
    /// <summary>
    /// Objects to fade in; showPanel rebuilds it on every open and showFadeAnimation walks through
    /// it.
    /// </summary>
    private List<GameObject> fadeObjArr = new List<GameObject>();

    private void Awake()
    {
        // Keeps this panel across scene loads, so Start runs only once and the scene references it
        // collects are reused afterwards.
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start()
    {
        gameController = GameController.controller;
        sceneController = Camera.main.GetComponent<SceneController>();
        spriteResolver = sceneController.getSpriteResolver();
        // Frame, Settings and GemPanel are looked up as direct children, while most other objects
        // come from sceneController by name, so every name must exist or the following .gameObject
        // or GetComponent calls throw.
        frame = transform.FindChild("Frame").gameObject;
        settings = transform.FindChild("Settings").gameObject;
        gemPanel = transform.FindChild("GemPanel").gameObject;

        settingsBtns = settings.transform.FindChild("SettingsBtns").gameObject;
        soundOn = settingsBtns.transform.FindChild("SoundOn").gameObject;
        soundOff = settingsBtns.transform.FindChild("SoundOff").gameObject;
        musicOn = settingsBtns.transform.FindChild("MusicOn").gameObject;
        musicOff = settingsBtns.transform.FindChild("MusicOff").gameObject;

        hintBtn = sceneController.getGameObject("HintBtn");
        walkthroughBtn = sceneController.getGameObject("WalkthroughBtn");
        hints = sceneController.getGameObject("Hints");
        settingsPnlBg = sceneController.getGameObject("settingsPanelBg");
        backBtn1 = sceneController.getGameObject("BackBtn1");

        replay = sceneController.getGameObject("Replay");
        levelSelectBtn = sceneController.getGameObject("LevelSelectBtn");
        panel = sceneController.getGameObject("Panel");
        replayConfirm = sceneController.getGameObject("ReplayConfirm");
        yesBtn = sceneController.getGameObject("YesBtn");
        noBtn = sceneController.getGameObject("NoBtn");


        hintPanel = sceneController.getGameObject("HintPanel");
        buyBtn = sceneController.getGameObject("BuyBtn");
        lck = sceneController.getGameObject("Lock");
        lck1 = sceneController.getGameObject("Lock1");
        wt4Buy = sceneController.getGameObject("4WTBuy");
        wt10Buy = sceneController.getGameObject("10WTBuy");
        wt20Buy = sceneController.getGameObject("20WTBuy");
        buyPanel = sceneController.getGameObject("BuyPanel");
        wTPanel = sceneController.getGameObject("WTPanel");
        wTNumDisplay = sceneController.getGameObject("WTNumDisplay");
        watchPopup = sceneController.getGameObject("WatchPopup");
        close = sceneController.getGameObject("Close");
        thanksPlay = sceneController.getGameObject("ThanksPlay");
        rateUs1 = sceneController.getGameObject("RateUs1");
        adsFree = sceneController.getGameObject("AdsFree");
        adFreeBuy = sceneController.getGameObject("AdFreeBuy");
        adFreeBuy1 = sceneController.getGameObject("AdFreeBuy1");
        mailUs = sceneController.getGameObject("MailUs");
        fBLike = sceneController.getGameObject("FBLike");
        fBShare = sceneController.getGameObject("FBShare");
        languageSelect = sceneController.getGameObject("LanguageSelect");
        languagePanel = sceneController.getGameObject("LanguagePanel");

        gemPanelScript = gemPanel.GetComponent<GemPanelScript>();
        wTNumDisplayspt = wTNumDisplay.GetComponent<WTNumDisplay>();

        fBLike.SetActive(false);
        fBShare.SetActive(false);

        // Builds the per-level hint list: for i = 0 it looks up and registers "Hint001", then
        // hides it, so no hint shows until showHint picks one.
        for (int i = 0; i < hintsArr.Length; i++)
        {
            hintsArr[i] = sceneController.getGameObject("Hint00" + (i + 1));
            GameController.controller.addTextObj(hintsArr[i].GetComponent<SpriteRenderer>(), "Hint00" + (i + 1));
            hintsArr[i].SetActive(false);
        }

        // Rescales the background in place through spriteResolver's width and height conversions,
        // applied to the authored scale, and sets z to 0.
        settingsPnlBg.transform.localScale = new Vector3(spriteResolver.convertWidth(settingsPnlBg.transform.localScale.x), spriteResolver.convertHeight(settingsPnlBg.transform.localScale.y), 0);

        // Hides the "on" variants at start so that only the "off" sprites are visible and can be
        // tapped; each tap in Update then swaps which of the two is shown.
        soundOn.SetActive(false);
        musicOn.SetActive(false);

        GameController.controller.addTextObj(replay.GetComponent<SpriteRenderer>(), "Replay");
        GameController.controller.addTextObj(languageSelect.GetComponent<SpriteRenderer>(), "LanguageSelect");
        GameController.controller.addTextObj(levelSelectBtn.GetComponent<SpriteRenderer>(), "LevelSelectBtn");
        GameController.controller.addTextObj(mailUs.GetComponent<SpriteRenderer>(), "MailUs");
        GameController.controller.addTextObj(hintBtn.GetComponent<SpriteRenderer>(), "HintBtn");
        GameController.controller.addTextObj(walkthroughBtn.GetComponent<SpriteRenderer>(), "WalkthroughBtn");
        GameController.controller.addTextObj(replayConfirm.GetComponent<SpriteRenderer>(), "ReplayConfirm");
        GameController.controller.addTextObj(watchPopup.GetComponent<SpriteRenderer>(), "WatchPopup");
        GameController.controller.addTextObj(adsFree.GetComponent<SpriteRenderer>(), "AdsFree");
        GameController.controller.addTextObj(fBLike.GetComponent<SpriteRenderer>(), "FBLike");
        GameController.controller.addTextObj(fBShare.GetComponent<SpriteRenderer>(), "FBShare");
    }

    /// <summary>
    /// Attaches a new scene's controller to this persistent panel and, if Start has already run
    /// (hintBtn set), puts the hint button back and hides any hint shown earlier.
    /// </summary>
    public void setSceneController(SceneController SceneCntrlr)
    {
        sceneController = SceneCntrlr;
        gameController = GameController.controller;

        if (hintBtn != null)
        {
            hintBtn.SetActive(true);
            hints.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each press is checked against every button in turn with separate ifs; since go is a
        // single object, at most one branch normally matches.
        if (Input.GetMouseButtonDown(0))
        {
            GameObject go = getTouchObject(Input.mousePosition);

            if (!langSelPopupSet)
            {
                // Tapping the visible sound sprite swaps it for its partner and passes the new
                // state to resetSound; the music pair below works the same way through resetMusic.
                if (go == soundOn)
                {
                    soundOn.SetActive(false);
                    soundOff.SetActive(true);
                    GameController.controller.resetSound(true);
                    GameController.controller.playSound("Click2");
                }

                if (go == soundOff)
                {
                    soundOn.SetActive(true);
                    soundOff.SetActive(false);
                    GameController.controller.resetSound(false);
                    GameController.controller.playSound("Click2");
                }

                if (go == musicOn)
                {
                    musicOn.SetActive(false);
                    musicOff.SetActive(true);
                    GameController.controller.resetMusic(true);
                    GameController.controller.playSound("Click2");
                }

                if (go == musicOff)
                {
                    musicOn.SetActive(true);
                    musicOff.SetActive(false);
                    GameController.controller.resetMusic(false);
                    GameController.controller.playSound("Click2");
                }

                if (go == rateUs1)
                {
                    Application.OpenURL("market://details?id=com.galsavel.EscapeGameMysteryRoomsEscapeFree&hl=en");
                }

                if (go == adsFree)
                {
                    // Purchase index 4 is the ad-free offer; indices 0 to 3 are used by wtBuy.
                    GameController.controller.runPurchaseFlow(4);
                    GameController.controller.playSound("Click");
                }

                // Replay does not restart at once: it opens the confirmation panel and hides the
                // back and settings buttons, and the restart only happens on yesBtn.
                if (go == replay)
                {
                    panel.SetActive(true);
                    backBtn1.SetActive(false);
                    settingsBtns.SetActive(false);
                    GameController.controller.playSound("Touch");
                }

                if (go == levelSelectBtn)
                {
                    GameController.controller.resetAllColliders(true);
                    gameObject.SetActive(false);
                    GameController.controller.loadLevel("LevelScene");
                }

                if (go == languageSelect)
                {
                    // resetSettings(false) sets langSelPopupSet, which blocks this whole settings
                    // group until resetSettings(true) is called, and it also hides the back
                    // button.
                    resetSettings(false);
                    languagePanel.SetActive(true);
                }
            }
            // Hint and walkthrough taps are ignored while the walkthrough confirmation panel
            // (wTPanel) is open.
            if (go == hintBtn && !wTPanel.activeSelf)
            {
                // Levels are counted from 1, so level 11 gives crntLvl 10, and since 10 > 9 a
                // full-screen ad is shown after the hint.
                int crntLvl = gameController.getCurrentLevel() - 1;
                bool unlck = true;
                if (unlck)
                {
                    showHint(crntLvl);
                    gameController.setHintUnlock();
                }

                if (crntLvl > 9)
                {
                    gameController.showFullAd();
                }

                GameController.controller.playSound("Click2");
            }

            if (go == walkthroughBtn && !wTPanel.activeSelf)
            {
                // Walkthrough access by zero-based level: below 10, a full ad is shown and the
                // video opens; from 10 up, the video opens if the unlock string already names this
                // level; otherwise, with a credit balance above 0 the confirmation panel opens,
                // and with none a video ad is shown. For example, level 12 gives crntLvl 11, which
                // is checked against "Scene12".
                int crntLvl = gameController.getCurrentLevel() - 1;
                string unlckStr = gameController.getWtUnlock();
                bool unlcked = false;
                if (crntLvl < 10)
                {
                    gameController.showFullAd();
                    unlcked = true;
                }
                else if (checkHintWtUnlock(crntLvl, unlckStr) == true)
                {
                    unlcked = true;
                }
                else
                {
                    if (gameController.getWtVr() > 0)
                    {
                        wTPanel.SetActive(true);
                        unlcked = false;
                    }
                    else
                    {
                        gameController.showVideoAd();
                    }
                }
                print("getWtVr: " + gameController.getWtVr());
                // Only the first two cases open the video; the confirmation-panel and video-ad
                // paths leave unlcked false.
                if (unlcked)
                {
                    Application.OpenURL("https://www.youtube.com/watch?v=" + videoStr[crntLvl]);
                    wtshow = true;
                }
            }

            // Confirms the replay: colliders are re-enabled and this panel is hidden before
            // sceneController restarts the level.
            if (go == yesBtn)
            {
                gameController.resetAllColliders(true);
                gameObject.SetActive(false);
                sceneController.ReplayLevel();
                GameController.controller.playSound("Click2");
            }

            // Cancels the replay and closes the whole panel, restoring the back button for the
            // next time it opens.
            if (go == noBtn)
            {
                gameController.resetAllColliders(true);
                panel.SetActive(false);
                backBtn1.SetActive(true);
                gameObject.SetActive(false);
                GameController.controller.playSound("Click2");
            }

            // Switches from the hint view to the buy view and moves the back button to the buy
            // layout's position. The ad-free offers are hidden when the player already has
            // ad-free.
            if (go == buyBtn && !wTPanel.activeSelf)
            {
                hintPanel.SetActive(false);
                buyPanel.SetActive(true);
                if (GameController.controller.getadsFree())
                {
                    adFreeBuy.SetActive(false);
                    adFreeBuy1.SetActive(false);
                }
                backBtn1.transform.position = new Vector2(spriteResolver.convertWidth(-1.245f), spriteResolver.convertHeight(-0.667f));
                GameController.controller.playSound("Click2");
            }

            // The three credit packs map to purchase indices 0, 1 and 2; the watch popup maps to
            // 3.
            if (go == wt4Buy)
            {
                wtBuy(0);
            }

            if (go == wt10Buy)
            {
                wtBuy(1);
            }

            if (go == wt20Buy)
            {
                wtBuy(2);
            }

            if (go == watchPopup)
            {
                wtBuy(3);
            }

            if (go == close)
            {
                wTPanel.SetActive(false);
            }

            // Builds an Android ACTION_SEND intent of type text/plain with a support recipient
            // array and a fixed subject, then starts it from Unity's current activity;
            // AndroidJavaClass calls only work on an Android player.
            if (go == mailUs)
            {
                string[] s = { "support@studio.example" };
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
                intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
                intentObject.Call<AndroidJavaObject>("setType", "text/plain");
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_EMAIL"), s);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Need Help Mystery Rooms Escape Game: ");
                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("startActivity", intentObject);
            }

            // The like button hides itself at once; the share button stays visible until
            // updateFBSuccess reports back.
            if (go == fBLike)
            {
                gameController.updateFB(1);
                fBLike.SetActive(false);
            }

            if (go == fBShare)
            {
                gameController.updateFB(2);
            }
        }
    }

    /// <summary>
    /// Callback for the social actions: a value of 1 (like done) swaps the like button for the
    /// share button, and any other value hides the share button.
    /// </summary>
    public void updateFBSuccess(int val)
    {
        if (val == 1)
        {
            fBLike.SetActive(false);
            fBShare.SetActive(true);
        }
        else
        {
            fBShare.SetActive(false);
        }
    }

    /// <summary>
    /// A balance of 0 or more shows the count, so 0 still shows "0". Only a negative value hides
    /// the count and shows the second lock instead.
    /// </summary>
    public void updateWTNumDisplay()
    {
        if (gameController.getWtVr() > -1)
        {
            wTNumDisplay.SetActive(true);
            wTNumDisplayspt.showWtBalance(gameController.getWtVr());
        }
        else
        {
            lck1.SetActive(true);
            wTNumDisplay.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the walkthrough-opened flag and hides the panel in both cases.
    /// </summary>
    public void checkWtShow()
    {
        if (wtshow)
        {
            wtshow = false;
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Passing true re-enables the settings buttons and shows the back button; passing false blocks
    /// them and hides it.
    /// </summary>
    public void resetSettings(bool val)
    {
        langSelPopupSet = !val;
        backBtn1.SetActive(val);
    }

    /// <summary>
    /// The chosen index is recorded before the purchase starts, because wtBuyComplt later branches
    /// on watchPopupSet.
    /// </summary>
    private void wtBuy(int val)
    {
        if (val == 3)
        {
            watchPopupSet = true;
        }
        else
        {
            watchPopupSet = false;
        }
        gameController.runPurchaseFlow(val);
    }

    /// <summary>
    /// Purchase-complete handler, not called from this class. After a credit pack, the hint panel
    /// comes back, the back button returns to the help position, and the credit count is refreshed
    /// for zero-based levels above 9. After the watch popup, the level's walkthrough is unlocked,
    /// the balance is redrawn and the video for the current level opens.
    /// </summary>
    public void wtBuyComplt()
    {
        if (!watchPopupSet)
        {
            hintPanel.SetActive(true);
            buyPanel.SetActive(false);
            backBtn1.transform.position = new Vector2(spriteResolver.convertWidth(-1.245f), spriteResolver.convertHeight(-0.011587f));
            lck1.SetActive(false);

            int crntLvl = gameController.getCurrentLevel() - 1;
            if (crntLvl > 9)
            {
                updateWTNumDisplay();
            }
        }
        else
        {
            int crntLvl = gameController.getCurrentLevel() - 1;
            gameController.setWtUnlock();
            wTNumDisplayspt.showWtBalance(gameController.getWtVr());
            Application.OpenURL("https://www.youtube.com/watch?v=" + videoStr[crntLvl]);
        }
    }

    /// <summary>
    /// Hides the hint button and lock, then shows only the hint whose index equals indx. An index
    /// outside 0 to 31 leaves every hint hidden while the container stays visible.
    /// </summary>
    private void showHint(int indx)
    {
        hintBtn.SetActive(false);
        lck.SetActive(false);
        hints.SetActive(true);

        for (int i = 0; i < hintsArr.Length; i++)
        {
            if (i == indx)
            {
                hintsArr[i].SetActive(true);
            }
            else
            {
                hintsArr[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opening modes: "help", "setting", and any other string, which opens the gem panel. Colliders
    /// elsewhere are turned off through resetAllColliders(false), and the close paths in Update
    /// turn them back on.
    /// </summary>
    public void showPanel(string val)
    {
        wtshow = false;
        gameObject.SetActive(true);
        panel.SetActive(false);
        backBtn1.SetActive(true);
        fadeObjArr = new List<GameObject>();

        gameController.resetAllColliders(false);
        fadeObjArr.Add(settingsPnlBg);

        if (val == "help")
        {
            // The background is set to fully transparent before the fade list is built;
            // showFadeAnimation then fades it and every listed object from 0 to 1.
            iTween.FadeUpdate(settingsPnlBg, iTween.Hash("alpha", 0f, "time", 0.0f, "includechildren", false));
            hintPanel.SetActive(true);
            frame.SetActive(true);
            settings.SetActive(false);
            gemPanel.SetActive(false);
            backBtn1.transform.position = new Vector2(spriteResolver.convertWidth(-1.245f), spriteResolver.convertHeight(-0.011587f));
            fadeObjArr.Add(frame);
            fadeObjArr.Add(hintBtn);
            fadeObjArr.Add(walkthroughBtn);
            fadeObjArr.Add(buyBtn);
            fadeObjArr.Add(mailUs);

            int crntLvl = gameController.getCurrentLevel() - 1;
            string hntUKStr = gameController.getHintUnlock();
            string unlckStr = gameController.getWtUnlock();
            // A hint already unlocked for this level, found in the string from getHintUnlock, is
            // shown again without another tap.
            if (checkHintWtUnlock(crntLvl, hntUKStr))
            {
                showHint(crntLvl);
            }

            // The shown hint sprite is faded only when showHint actually made the hints container
            // visible.
            if (hints.activeSelf)
            {
                fadeObjArr.Add(hintsArr[crntLvl]);
            }
            lck.SetActive(false);
            lck1.SetActive(false);
            buyPanel.SetActive(false);
            wTPanel.SetActive(false);
            // Extra help items appear only from zero-based level 10 on. If the walkthrough is
            // still locked there, the credit count is faded when the balance is above 0, and the
            // lock otherwise.
            if (crntLvl > 9)
            {
                buyBtn.SetActive(true);
                if (!checkHintWtUnlock(crntLvl, unlckStr))
                {
                    updateWTNumDisplay();

                    if (gameController.getWtVr() > 0)
                    {
                        fadeObjArr.Add(wTNumDisplay);
                    }
                    else
                    {
                        fadeObjArr.Add(lck1);
                    }
                }
                fadeObjArr.Add(lck);
                // Only one social button is offered at a time: like until it is done, then share
                // until that is done.
                if (gameController.getFbLike() == false)
                {
                    fBLike.SetActive(true);
                }
                else if (gameController.getFbShare() == false)
                {
                    fBShare.SetActive(true);
                }

                if (fBLike.activeSelf)
                {
                    fadeObjArr.Add(fBLike);
                }

                if (fBShare.activeSelf)
                {
                    fadeObjArr.Add(fBShare);
                }
            }
            else
            {
                buyBtn.SetActive(false);
            }

        }
        else if (val == "setting")
        {
            frame.SetActive(false);
            settings.SetActive(true);
            gemPanel.SetActive(false);
            panel.SetActive(false);
            fadeObjArr.Add(settings);
            settingsBtns.SetActive(true);
            // Each mode puts the back button in its own spot, converted from the same reference
            // coordinates by spriteResolver, and this x offset is used only for settings.
            backBtn1.transform.position = new Vector2(spriteResolver.convertWidth(-1.74f), spriteResolver.convertHeight(-0.011587f));
        }
        else
        {
            frame.SetActive(false);
            settings.SetActive(false);
            gemPanel.SetActive(true);
            gemPanelScript.activateGems();
            fadeObjArr.Add(gemPanel);
            backBtn1.transform.position = new Vector2(spriteResolver.convertWidth(-1.245f), spriteResolver.convertHeight(-0.667f));
        }
        fadeObjArr.Add(backBtn1);
        showFadeAnimation();
    }

    /// <summary>
    /// Unlock strings are searched for the one-based scene name: crlvl 10 matches when the string
    /// contains "Scene11".
    /// </summary>
    private bool checkHintWtUnlock(int crlvl, string unlcVr)
    {
        print("checkHint: " + crlvl);
        if (unlcVr.Contains("Scene" + (crlvl+1)))
        {
            print("checkHintWtUnlock: " + unlcVr.Contains("Scene" + (crlvl + 1)));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Panel containers and the credit display fade with their children; every other object fades
    /// alone. Each one is set to alpha 0 instantly and then iTween fades it to 1 over one second.
    /// </summary>
    private void showFadeAnimation()
    {
        bool t = false;
        foreach (GameObject go in fadeObjArr)
        {
            if (go == gemPanel || go == settings || go == wTNumDisplay)
            {
                t = true;
            }
            else
            {
                t = false;
            }
            iTween.FadeUpdate(go, iTween.Hash("alpha", 0f, "time", 0.0f, "includechildren", t));
            iTween.FadeTo(go, iTween.Hash("alpha", 1f, "time", 1.0f, "includechildren", t));
        }
    }

    /// <summary>
    /// Converts the screen point to world space and casts a zero-length 2D ray, which returns the
    /// collider under that point, or null when nothing with a collider is there.
    /// </summary>
    private GameObject getTouchObject(Vector2 pos)
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        if (hit)
        {
            return hit.transform.gameObject;
        }
        else
        {
            return null;
        }
    }
}
