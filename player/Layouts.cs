/*
 * Builds each scene from code: Register hands Host one builder per scene name, for HomeScene,
 * LevelScene and Scene1 to Scene31. Every builder calls MainCamera first, and MainCamera also
 * zeroes the shared slot counter, so each scene places its buttons from the first spot of the
 * grid. O makes a named object under an optional parent, S adds a SpriteRenderer to such an
 * object, and B also adds a BoxCollider2D and moves the object to the next free grid spot.
 * Creation order matters where one Start relies on others having run first, as with WTNumDisplay.
 */
using UnityEngine;

// The scenes are engine data: these lay out only the objects and components the scripts look up (shared/start-scene.md).
public static class Layouts {
	/// <summary>
	/// Next grid spot for B. It only grows within a scene, and past 54 spots (6 rows of 9) the rows
	/// wrap back to the top.
	/// </summary>
	static int slot;

	public static void Register() {
		Host.RegisterScene("HomeScene", Home);
		Host.RegisterScene("LevelScene", Levels);
		for (int i = 1; i <= 31; i++) {
			// The level scenes get only the camera and its SceneController.
			Host.RegisterScene("Scene" + i, MainCamera);
		}
	}

	static GameObject O(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static GameObject S(string name, GameObject parent = null) {
		GameObject go = O(name, parent);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	// A button: sprite and collider, on the next spot of a 0.6 grid that keeps clear of where the code puts BackBtn1.
	static GameObject B(string name, GameObject parent = null) {
		GameObject go = S(name, parent);
		go.AddComponent<BoxCollider2D>();
		int i;
		// Skips columns 1 and 2 in rows 2 to 4. For example, slots 19 and 20 (row 2, columns 1 and
		// 2) are passed over, and slot 21 is the next one used.
		do { i = slot++; } while (i % 9 is 1 or 2 && i / 9 % 6 is 2 or 3 or 4);
		// Columns run from x -2.4 to 2.4 and rows from y 1.5 down to -1.5. Slot 21 is column 3,
		// row 2, so it lands at (-0.6, 0.3).
		go.transform.position = new Vector2(-2.4f + i % 9 * 0.6f, 1.5f - i / 9 % 6 * 0.6f);
		return go;
	}

	public static void MainCamera() {
		slot = 0;
		GameObject cam = O("Main Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<SceneController>();
	}

	static void Home() {
		MainCamera();
		O("SpriteResolver").AddComponent<SpriteResolver>();
		GameObject gc = O("GameController");
		GameController controller = gc.AddComponent<GameController>();
		gc.AddComponent<SetLanguageScript>();
		gc.AddComponent<ShowAdsScript>();
		gc.AddComponent<FBInit>();
		gc.AddComponent<InAppPurchase>();
		gc.AddComponent<AudioSource>();
		O("BgSound", gc).AddComponent<AudioSource>();
		GameObject particles = O("Particles");
		// The controller's particle field is filled here directly, not looked up by name.
		controller.partticles = particles.AddComponent<ParticleSystem>();
		particles.AddComponent<Renderer>();
		particles.AddComponent<ParticleSystemScript>();
		O("gmMusic").AddComponent<AudioSource>();

		GameObject inv = O("Inventory");
		inv.AddComponent<InventoryScript>();
		S("InventorySelect", inv);
		GameObject menu = O("MenuItems");
		menu.AddComponent<MenuScript>();
		B("QuestionBtn", menu).AddComponent<QuestionBtnScript>();
		B("SettingBtn", menu).AddComponent<SettingBtnScript>();
		B("GemIcon", menu).AddComponent<GemIconScript>();
		B("BackBtn", menu);
		GameObject games = O("GamesPanel");
		games.AddComponent<AdsPanelScript>();
		// The games strip: SmallAdsPanelScript reads taps on its collider against the 12 icons' places.
		games.AddComponent<SmallAdsPanelScript>();
		GameObject icons = O("SmallAdsIcons", games);
		icons.transform.position = new Vector3(0, -1.2f, 1);
		// The collider is 12 wide and centred on the strip's x of 0, so it spans -6 to 6, one unit
		// per icon.
		icons.AddComponent<BoxCollider2D>().size = new Vector2(12, 1.22f);
		string[] iconNames = { "GrandOakEscapeS", "GymEscape", "HauntedHouseSmall", "HospitalEscape2", "GarageEscape", "BankEscape", "LibraryEscape", "FireHouseSmall", "ChristmasEscape", "CaveEscape", "StoreEscape", "HospitalEscape" };
		for (int i = 0; i < iconNames.Length; i++) {
			// Icon i sits at x = i - 5.5, so GrandOakEscapeS is at -5.5 and HospitalEscape at 5.5,
			// each in the middle of its unit of the collider.
			O(iconNames[i], icons).transform.position = new Vector3(i - 5.5f, -1.2f, 1);
		}
		B("AdsClose", games);

		GameObject panel = O("settingsPanel");
		panel.AddComponent<SettingsPanelScript>();
		GameObject frame = O("Frame", panel), settings = O("Settings", panel), gems = O("GemPanel", panel);
		gems.AddComponent<GemPanelScript>();
		// GemIcon1 to GemIcon32, as many as the Level buttons built in Levels.
		for (int i = 1; i <= 32; i++) {
			S("GemIcon" + i, gems);
		}
		B("BackBtn1", panel).AddComponent<settingsBack>();
		O("settingsPanelBg", panel);
		GameObject btns = O("SettingsBtns", settings);
		foreach (string n in new[] { "SoundOn", "SoundOff", "MusicOn", "MusicOff" }) B(n, btns);
		foreach (string n in new[] { "Replay", "LevelSelectBtn", "LanguageSelect", "RateUs1" }) B(n, settings);
		GameObject replay = O("Panel", settings);
		S("ReplayConfirm", replay);
		B("YesBtn", replay);
		B("NoBtn", replay);
		GameObject hint = O("HintPanel", frame);
		foreach (string n in new[] { "HintBtn", "WalkthroughBtn", "BuyBtn", "MailUs", "FBLike", "FBShare" }) B(n, hint);
		S("Lock", hint);
		S("Lock1", hint);
		GameObject hints = O("Hints", hint);
		for (int i = 1; i <= 32; i++) {
			// The prefix is fixed whatever the number, so i = 5 gives Hint005 and i = 10 gives
			// Hint0010.
			S("Hint00" + i, hints);
		}
		GameObject buy = O("BuyPanel", frame);
		foreach (string n in new[] { "4WTBuy", "10WTBuy", "20WTBuy", "AdFreeBuy", "AdFreeBuy1", "AdsFree" }) B(n, buy);
		GameObject wt = O("WTPanel", frame);
		B("WatchPopup", wt);
		B("Close", wt);
		// Last of the panel: its Start hides the panel, so the panel's other Starts must come first.
		GameObject wtNum = O("WTNumDisplay", hint);
		S("WtDig1", wtNum);
		S("WtDig2", wtNum);
		wtNum.AddComponent<WTNumDisplay>();

		GameObject cave = O("CaveWay");
		cave.AddComponent<LoadingSceneScript>();
		S("Loading", cave);
		B("BackBtn2", O("Updates")).AddComponent<UpdatesBBScript>();
		B("ThanksPlay", O("ThanksPurchasePopup")).AddComponent<ThanksPlayScript>();
		B("RateUsBoard").AddComponent<RateUsBoard>();
		GameObject loading = S("GameLoadingBg");
		loading.AddComponent<InitLoadingScript>();
		S("GameLoading", loading);
		B("ConnectInternet", loading);
		S("LoadingBorder", loading);
		S("LoadingBar", loading);

		GameObject lang = O("LanguagePanel");
		lang.AddComponent<LanguagePanelScript>();
		foreach (string n in new[] { "BackBtn3", "LangYesBtn", "English", "Japanies", "Russian", "Spain" }) B(n, lang);
		S("FlagGlow", lang);
		B("PlayButton", O("Home")).AddComponent<PlayButtonScript>();
	}

	// Three levels a page, a page 4.29 wide, as LevelsScript pages them.
	static void Levels() {
		MainCamera();
		GameObject levels = O("Levels");
		for (int i = 0; i < 32; i++) {
			// Page i / 3 moves x by 4.29, and column i % 3 adds -1.2, 0 or 1.2. Level5 (i = 4)
			// lands at x 4.29 and Level32 (i = 31) at 42.9.
			Vector2 pos = new Vector2(i / 3 * 4.29f + (i % 3 - 1) * 1.2f, 0);
			// B still uses up a grid slot here, but this line overwrites the grid position. The
			// gem sprite sits 0.6 below its button.
			B("Level" + (i + 1), levels).transform.position = pos;
			S("levelGem" + (i + 1), levels).transform.position = pos + new Vector2(0, -0.6f);
		}
		S("LevelLock", levels);
		B("LevelLeft").transform.position = new Vector2(-2.1f, -1.2f);
		B("LevelRight").transform.position = new Vector2(2.1f, -1.2f);
		levels.AddComponent<LevelsScript>();
	}
}
