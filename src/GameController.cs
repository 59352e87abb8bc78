/*
 * Keeps one game controller alive across scene loads and acts as the hub between scenes and the
 * shared UI, ad, purchase, social and audio components that Awake looks up. Awake has to run
 * before other scripts use it. It keeps the first instance, wires up the scene objects, restores
 * progress from a JSON file in the persistent data path, and preloads every named sound clip.
 * Scene scripts then call back in to play sounds, record gems and level progress, and drive ads
 * and purchases. saveData writes a Config snapshot whenever progress or the social flags change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook;
using Facebook.Unity;
using Facebook.Unity.Example;
using Soomla;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Pointer trail. Update moves it while the mouse button is held, and hidepartticles switches
	/// its emission off 0.2 seconds after release.
	/// </summary>
	public ParticleSystem partticles;
	bool particleSet;

	/// <summary>
	/// Set by the first Awake. Other scripts reach the controller through this field, so it is null
	/// until that Awake has run.
	/// </summary>
	public static GameController controller;

	public bool initGame;
	public bool levelInit;
	public bool updatesSet;

	SceneController sceneController;

	/// <summary>
	/// Level number starting at 1. getScenePos, setHintUnlock and setWtUnlock read it, so
	/// setCurrentLevel must be called before them.
	/// </summary>
	int currentLevel;

	GameObject backButton, invObj, menuItems, settngsPanel, questionBtn, settingBtn, gameLoadingBg, gemicon;
	SpriteResolver spriteResolver;
	ShowAdsScript showAdsScript;
	InAppPurchase inAppPurchase;
	GemPanelScript gemPanelScript;
	SettingsPanelScript settingsPanelScript;
	LoadingSceneScript loadingSceneScript;
	AdsPanelScript adsPanelScript;
	SetLanguageScript setLanguageScript;
	FBInit fBInit;
	GameObject caveWay, adsPanel, gmMusic, updates, thnksPrchsPpup, rateUsBoard;
	InitLoadingScript initLoadingScript;

	AudioClip[] audClipArr;
	AudioSource bgSound, gameSound, gameMusic;

	Config data;

	/// <summary>
	/// Clip names under Resources/Sounds. LoadAllSounds fills audClipArr in this same order, so
	/// index i of both arrays refers to one sound.
	/// </summary>
	string[] audNameArr = {"Click","Click2","RoomSwitch","Touch","Move","MoveBox","LockMoving", "Unlock","Bell","Break","Cut",
						   "FallingObject_02","GlassBreak","CupboardOpen","GlassBreak2","BreakingWooden","Move2","Hit","Blink", "Dust",
						   "Swipe","WaterFlow","Tic","Chaindrop","DustFalling","DoorOpen","SparklingSound","SculptureGemFound","WallBreak",
						   "BrickPushInside", "BoxWoodSlide","BoxMoveInsideBox","WheelTurn","PotPieceGame",
						   "MoveCube","PieceChange","ButtonClick","SymbolClueFound","DoorSlide","BoxOpen","StoneHighlight",
						   "MonkeyPlace","TriangleTurn","sculptureInBox","WheelTurn","GlassBreakSword","EgyptianLightAndMove","Timer",
						   "KnifeCut","RopePull","Fire","WaterFlow","Selection","GemSelect","Inventory_02","MetalBallDrop",
						   "Pendulum","WallSlideLastScene"};

	/// <summary>
	/// completedLevel is always "Level" plus a number, and setCurrentLevel parses it from index 5.
	/// hintUnlock and wtUnlock grow as runs of "SceneN" tokens.
	/// </summary>
	string completedLevel = "Level0", hintUnlock = string.Empty, wtUnlock = string.Empty; 
	/// <summary>
	/// adDisableVr counts the open disable requests handled by resetAdDisable.
	/// </summary>
	int hintVr, wtVr, adDisableVr;
	bool musicSet = true, soundSet = true, thnksPrchsShow;

	int langSelVr = -1;

	/// <summary>
	/// AdsFree and AdDisable are not written by saveData; they are set again from the purchase
	/// callbacks and from resetAdDisable.
	/// </summary>
	bool AdsFree, AdDisable, fbLike, fbShare, rateUsSet;

	/// <summary>
	/// One flag per gem, indexed by gem number minus one. Load may replace the whole array with the
	/// saved one.
	/// </summary>
	bool[] gemActArray = new bool[32];

	Sprite[] gemSprites;

	Coroutine hideParticlesRtn;

	/// <summary>
	/// One x,y pair per level in row currentLevel - 1. There are 31 rows, covering levels 1 to 31.
	/// </summary>
	float[,] scenePosArr = {{-0.37f, 0.61f}, {0.5f, -0.44f}, {0, 0}, {2.39f, 0}, {-0.36f, 0.57f},
							{-0.28f, 0.08f}, {-0.46f, 0.3f}, {-0.5f, -0.57f}, {2.2f, -0.42f}, {-0.37f, 0.24f},
							{1.4f, 0.36f}, {-0.61f, 0.63f}, {0.29f, 0}, {-0.55f, 0.86f}, {-0.249f, -0.286f},
							{0.64f, 0}, {-2.27f, -0.8f}, {1.73f, -0.3f}, {1.01f,-0.37f}, {-0.27f, 0},
							{0.3f, 0}, {-0.11f, -0.09f}, {2.31f, 0.43f}, {0.51f, 0}, {-0.27f, 0.74f},
							{1.54f, -0.58f}, {-1.14f,-0.2f}, {-0.35f,-0.07f}, {-0.36f, -0.15f}, {0.27f, 0.51f},
							{-0.355f, 0.54f}};

	/// <summary>
	/// A duplicate destroys itself and stops there: only the first instance wires up the scene
	/// objects and loads saved data.
	/// </summary>
	void Awake() {
		if (controller == null) {
			DontDestroyOnLoad(this);
			controller = this;
		} else {
			Destroy(gameObject);
			return;
		}

		sceneController = Camera.main.GetComponent<SceneController>();

		spriteResolver = GameObject.Find("SpriteResolver").GetComponent<SpriteResolver>();
		setLanguageScript = gameObject.GetComponent<SetLanguageScript>();
		showAdsScript = gameObject.GetComponent<ShowAdsScript>();
		fBInit = gameObject.GetComponent<FBInit>();
		inAppPurchase = gameObject.GetComponent<InAppPurchase>();

		backButton = GameObject.Find("BackBtn");
		invObj = GameObject.Find("Inventory");
		menuItems = GameObject.Find("MenuItems");
		adsPanel = GameObject.Find("GamesPanel");
		adsPanelScript = adsPanel.GetComponent<AdsPanelScript>();

		settngsPanel = GameObject.Find("settingsPanel");
		gemPanelScript = settngsPanel.transform.FindChild("GemPanel").gameObject.GetComponent<GemPanelScript>();
		settingsPanelScript = settngsPanel.GetComponent<SettingsPanelScript>();
		caveWay = GameObject.Find("CaveWay");
		updates = GameObject.Find("Updates");
		thnksPrchsPpup = GameObject.Find("ThanksPurchasePopup");

		questionBtn = menuItems.transform.FindChild("QuestionBtn").gameObject;
		settingBtn = menuItems.transform.FindChild("SettingBtn").gameObject;
		gemicon = menuItems.transform.FindChild("GemIcon").gameObject;

		// The updates screen and the thanks popup survive scene loads with this object, because
		// hideUpdates, loadLevel and the purchase callbacks toggle them later.
		DontDestroyOnLoad(updates);
		DontDestroyOnLoad(thnksPrchsPpup);

		loadingSceneScript = caveWay.GetComponent<LoadingSceneScript>();
		bgSound = GameObject.Find("BgSound").GetComponent<AudioSource>();
		gameSound = GetComponent<AudioSource>();
		gmMusic = GameObject.Find("gmMusic");

		rateUsBoard = GameObject.Find("RateUsBoard");

		gameLoadingBg = GameObject.Find("GameLoadingBg");
		initLoadingScript = gameLoadingBg.GetComponent<InitLoadingScript>();

		DontDestroyOnLoad(gmMusic);
		gameMusic = gmMusic.GetComponent<AudioSource>();

		for(int i = 0; i < gemActArray.Length; i++) {
			gemActArray[i] = false;
		}

		sceneController.InitSceneController();

		print("GameController Awake");
		// Load runs before the rate-us check below, so the restored langSelVr and rateUsSet decide
		// whether the board is shown.
		Load();
		LoadAllSounds();
		gemSprites = spriteResolver.loadAssets("Gems");

		print("getLangSelVr: " + getLangSelVr() + " : " + rateUsSet);
		// The board shows only after a language has been chosen (langSelVr above its default of
		// -1) and only while the player has not rated yet.
		if(getLangSelVr() > -1) {
			if(!rateUsSet) {
				rateUsBoard.SetActive(true);
			} else  {
				rateUsBoard.SetActive(false);	
			}
		} else {
			rateUsBoard.SetActive(false);
		}
	}

	void Update () {
		// GetKey is true on every frame the key is held, so the games panel is opened again on
		// each of those frames.
		if(Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu)) {
			showOurAds();
		}

		// The trail starts and follows the pointer only when no popup is open. The release check
		// sits outside this block, so a release always schedules the fade.
		if(!sceneController.isPopupSet()) {
			if(Input.GetMouseButtonDown(0)) {
				// Cancels a pending fade so that a quick second press does not lose its emission
				// partway through the drag.
				stopHideParticles();
				partticles.enableEmission = true;
				partticles.gameObject.SetActive(true);

				Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				partticles.transform.position = mousePos;
				particleSet = true;
			} 

			if(particleSet) {
				Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				partticles.transform.position = mousePos;
			}
		} 

		if(Input.GetMouseButtonUp(0)) {
			particleSet = false;
			startHideParticles();
		}
	}

	void OnApplicationPause () {
		saveData();
	}

	public void hideUpdates() {
		updates.SetActive(false);
		thnksPrchsPpup.SetActive(false);
	}

	public void updateFB(int val) {
		fBInit.updateFB(val);
	}

	/// <summary>
	/// val 1 stands for the like path and any other value for the share path. Both grant in-app
	/// item 2 and refresh the settings panel; the like path does this one second later through
	/// fbLikeRtn. The flag is saved right away.
	/// </summary>
	public void updateFBSuccess(int val) {
		if(val == 1) {
			fbLike = true;
			StartCoroutine(fbLikeRtn());
		} else {
			fbShare = true;
			inAppPurchase.giveInApp(2);
			settingsPanelScript.updateFBSuccess(val);
		}
		
		saveData();
	}

	IEnumerator fbLikeRtn () {
		yield return new WaitForSeconds(1f);
		inAppPurchase.giveInApp(2);
		settingsPanelScript.updateFBSuccess(1);
	}

	/// <summary>
	/// Product 3 is the only one that suppresses the thank-you popup. runPurchaseFlowComplete reads
	/// thnksPrchsShow when the purchase returns.
	/// </summary>
	public void runPurchaseFlow (int product) {
		thnksPrchsShow = false;
		if(product != 3) {
			thnksPrchsShow = true;
		}
		
		inAppPurchase.runPurchaseFlow(product);
	}

	/// <summary>
	/// wtbalance replaces wtVr. A balance above 9 also sets AdsFree; for example, a balance of 10
	/// turns ads off.
	/// </summary>
	public void runPurchaseFlowComplete (int wtbalance) {
		wtVr = wtbalance;

		if(thnksPrchsShow) {
			thnksPrchsPpup.SetActive(true);
		}

		settingsPanelScript.wtBuyComplt();

		if(wtVr > 9) {
			AdsFree = true;
		}

		
	}

	public void runAdsPurchaseFlowComplete () {
		thnksPrchsPpup.SetActive(true);
		
		AdsFree = true;
	}


	/// <summary>
	/// Any positive adbalance marks the game ad-free and hides banners at once.
	/// </summary>
	public void updateInAppInventory (int wtbalance, int adbalance) {
		wtVr = wtbalance;
		print("adbalance: " + adbalance);
		if(adbalance > 0) {
			AdsFree = true;
			showAdsScript.showAds(false);
		}
	}

	public bool getadsFree() {
		return AdsFree;	
	}

	public int getHintVr() {
		return hintVr;
	}

	void setHintVr (int val) {
		hintVr = val;
	}

	public int getLangSelVr () {
		return langSelVr;
	}

	public void setLangSelVr(int val) {
		langSelVr = val;
	}

	public void setrateUsSet() {
		rateUsSet = true;
		saveData();
	}

	public int getWtVr () {
		return wtVr;
	}

	void setWtVr (int val) {
		wtVr = val;
	}

	public string getHintUnlock() {
		return hintUnlock;
	}

	/// <summary>
	/// Appends without a separator. Passing level 3 and then level 12 gives "Scene3Scene12".
	/// </summary>
	public void setHintUnlock() {
		hintUnlock = hintUnlock + "Scene" + currentLevel;
		print ("hintUnlock: " + currentLevel);
	}

	public void setWtUnlock() {
		wtUnlock = wtUnlock + "Scene" + currentLevel;
		print ("wtUnlock: " + currentLevel);
	}

	public float getProgress() {
		return 0;
	}

	public void reloadVideo () { }
	public void hideVideoLoader () {
		initLoadingScript.SetLoadingSet(false);
		gameLoadingBg.SetActive(false);
	}
	public void showVideoLoader () {
		gameLoadingBg.SetActive(true);
		initLoadingScript.SetLoadingSet(true);
	}

	public string getWtUnlock() {
		return wtUnlock;
	}

	/// <summary>
	/// The handle is cleared after stopping, so calling this again does nothing.
	/// </summary>
	public void stopHideParticles () {
		if(hideParticlesRtn != null) {
			StopCoroutine(hideParticlesRtn);
			hideParticlesRtn = null;
		}
	}

	public void startHideParticles () {
		// The handle is kept so that stopHideParticles can cancel the fade if the button is
		// pressed again within 0.2 seconds.
		hideParticlesRtn = StartCoroutine(hidepartticles());
	}

	IEnumerator hidepartticles() {
		yield return new WaitForSeconds(0.2f);
		partticles.enableEmission = false;
	}

	/// <summary>
	/// Returns a 1x2 array holding the row for currentLevel. Level 1 reads row 0, so currentLevel
	/// must be between 1 and 31.
	/// </summary>
	public float[,] getScenePos() {
		print("getScenePos: " + currentLevel);
		return new float[,] {{scenePosArr[currentLevel - 1, 0], scenePosArr[currentLevel - 1, 1]}};
	}

	public Sprite[] getGemSprites() {
		return gemSprites;
	}

	/// <summary>
	/// soundSet gates effects and level music. Music is restarted only if playMusic had started a
	/// track and stopMusic has not run since. Stop resets the position, so the clip plays again
	/// from the start.
	/// </summary>
	public void resetSound(bool val) {
		soundSet = val;
		gameMusic.Stop();
		print(string.Empty);
		if(soundSet && musicPlaying) {
			gameMusic.Play();
		}
	}

	public void resetMusic(bool val) {
		musicSet = val;
		if(musicSet) {
			bgSound.Play();
		} else {
			bgSound.Stop();
		}
	}

	public void showFullAd () {
		print("showFullAd");
		if(!AdsFree) {
			showAdsScript.showFullAd();
		}
	}

	/// <summary>
	/// caveWay covers the screen while the video runs. rewardedVideoCmplt and rewardedVideoExit
	/// hide it again.
	/// </summary>
	public void showVideoAd () {
		print("showVideoAd");
		caveWay.SetActive(true);
		showAdsScript.showVideoAd();
	}

	/// <summary>
	/// A finished video grants in-app item 1 and updates the count shown in the settings panel.
	/// </summary>
	public void rewardedVideoCmplt () {
		inAppPurchase.giveInApp(1);
		settingsPanelScript.updateWTNumDisplay();

		caveWay.SetActive(false);
	}

	public void rewardedVideoExit () {
		caveWay.SetActive(false);
	}

	/// <summary>
	/// Showing ads needs both AdsFree and AdDisable to be false, while a hide request always goes
	/// through. An ad-free player gets one more hide call either way.
	/// </summary>
	public void showAds(bool val) {
		print("showAds: " + val + " AdsFree: " + AdsFree);
		if(val) {
			if(!AdsFree && !AdDisable) {
				showAdsScript.showAds(val);
			}
		} else {
			showAdsScript.showAds(val);
		}

		if(AdsFree) {
			showAdsScript.showAds(false);
		}
	}

	/// <summary>
	/// Counts disable requests. Each true adds one, and a false clears AdDisable only when the
	/// count reaches 0; for example, two trues need two falses. The count never drops below 0.
	/// </summary>
	public void resetAdDisable(bool val) {
		if(val) {
			adDisableVr++;
			AdDisable = val;
		} else {
			if(adDisableVr > 0) {
				adDisableVr--;	
			}
			if(adDisableVr == 0) {
				AdDisable = val;	
			}
			
		}
	}

	/// <summary>
	/// Hides banners, opens the games panel, switches off every scene collider through the scene
	/// controller, and then saves.
	/// </summary>
	public void showOurAds() {
		showAdsScript.showAds(false);
		adsPanel.SetActive(true);
		adsPanelScript.showAdsMove();

		sceneController.resetAllColliders(false);

		saveData();
	}

	public void changeLang(int indx) {
		setLanguageScript.changeLang(indx);
	}

	public void addTextObj(SpriteRenderer sprtrndr, string sprtName) {
		setLanguageScript.addTextObj(sprtrndr, sprtName);
	}

	/// <summary>
	/// Each scene passes its own SceneController in here. It is forwarded to the settings and
	/// language scripts so that all three share the same one.
	/// </summary>
	public void setSceneController(SceneController SceneCntrlr) {
		sceneController = SceneCntrlr;

		settingsPanelScript.setSceneController(sceneController);
		setLanguageScript.setSceneController(sceneController);
	}

	public void resetAllColliders (bool val) {
		sceneController.resetAllColliders(val);
	}

	/// <summary>
	/// "Scene31" opens the updates screen instead of loading a scene and sets updatesSet. Every
	/// other name goes through the loading screen. In both cases music stops, particle emission
	/// ends and one ad-disable request is released before banners are requested again.
	/// </summary>
	public void loadLevel (string level) {
		stopMusic();
		updatesSet = false;
		print("level: " + level);
		if(level == "Scene31") {
			resetAllColliders(false);
			updates.SetActive(true);
			updatesSet = true;
		} else {
			updates.SetActive(false);
			caveWay.SetActive(true);
			loadingSceneScript.loadLevel(level);
		}
		partticles.enableEmission = false;
		resetAdDisable(false);
		showAds(true);
	}

	public void enableSettings1() {
		questionBtn.GetComponent<BoxCollider2D>().enabled = true;
		settingBtn.GetComponent<BoxCollider2D>().enabled = true;
		gemicon.GetComponent<BoxCollider2D>().enabled = true;
	}

	/// <summary>
	/// The object's name must hold the gem number from index 5 onward; a tail of "12" sets
	/// gemActArray[11]. This change is not saved here.
	/// </summary>
	public void addGem (GameObject obj) {
		int objInt = Int32.Parse(obj.name.Substring(5));
		print("addGem: " + objInt );

		gemActArray[objInt - 1] = true;
		gemPanelScript.activateGems();
	}

	void LoadAllSounds () {
		audClipArr = new AudioClip[audNameArr.Length];

		for(int i = 0; i < audNameArr.Length; i ++) {
			audClipArr[i] = LoadSound(audNameArr[i]);
		}
	}

	/// <summary>
	/// soundnm must match an entry in audNameArr. IndexOf returns the first match, and its clip is
	/// the one that plays.
	/// </summary>
	public void playSound(string soundnm) {
		if(soundSet) {
			int indxVr = Array.IndexOf(audNameArr, soundnm);

			gameSound.clip = audClipArr[indxVr];
			gameSound.Play();
		}
	}

	/// <summary>
	/// Set by playMusic and cleared by stopMusic, so resetSound knows whether to restart a track.
	/// </summary>
	bool musicPlaying;
	public void playMusic(string soundnm) {
		if(soundSet) {
			int indxVr = Array.IndexOf(audNameArr, soundnm);

			gameMusic.clip = audClipArr[indxVr];
			gameMusic.Play();
			musicPlaying = true;
		}
	}

	public void stopMusic() {
		gameMusic.Stop();
		musicPlaying = false;
	}

	/// <summary>
	/// Starting respects the musicSet preference, while stopping always happens.
	/// </summary>
	public void playBgSound (bool val) {
		if(val) {
			if(musicSet) {
				bgSound.Play();
			}
		} else {
			bgSound.Stop();
		}
	}

	/// <summary>
	/// Resources.Load returns null when no clip exists at that path.
	/// </summary>
	public AudioClip LoadSound (string soundnm) {
		AudioClip audcl = Resources.Load<AudioClip>("Sounds/" + soundnm);
		return audcl;
	}

	public bool[] getgemActArray () {
		return gemActArray;
	}

	public string getcompletedLevel () {
		return completedLevel;
	}

	public bool getFbShare () {
		return fbShare;
	}

	public bool getFbLike () {
		return fbLike;
	}

	public ParticleSystem getPartticles() {
		return partticles;
	}

	public GameObject getBackButton() {
		return backButton;
	}

	public GameObject getSettingsPanel() {
		return settngsPanel;
	}

	public GameObject getInvObj() {
		return invObj;
	}

	public GameObject getrMenuItems() {
		return menuItems;
	}

	public SpriteResolver getSpriteResolver () {
		return spriteResolver;
	}

	public int getCurrentLevel () {
		return currentLevel;
	}

	public void setGemPanelScript (GemPanelScript gemPnlScript) {
		gemPanelScript = gemPnlScript;
	}

	/// <summary>
	/// Raises completedLevel to the level before curLvl when it is behind, then saves; it never
	/// lowers it. With "Level3", passing curLvl 6 gives "Level5", while curLvl 4 leaves it at
	/// "Level3".
	/// </summary>
	public void setCurrentLevel (int curLvl) {
		currentLevel = curLvl;
		print(completedLevel.Substring(5));
		int completedLevelInt = Int32.Parse(completedLevel.Substring(5));

		if(curLvl > 0 && completedLevelInt < curLvl - 1) {
			completedLevel = "Level" + (curLvl - 1);
			saveData();
		}	
	}

	//Data
	public void saveData() {
		// Builds a fresh Config on every call and overwrites inventory.dat in the persistent data
		// path with its JSON.
		data = new Config();
		data.completedLevel = completedLevel;
		data.gemActArray = gemActArray;
		data.hintUnlock = hintUnlock;

		data.wtUnlock = wtUnlock;
		data.hintVr = hintVr;
		data.wtVr = wtVr;
		data.fbShare = fbShare;
		data.fbLike = fbLike;
		data.langSelVr = langSelVr;
		data.rateUsSet = rateUsSet;

		File.WriteAllText(Application.persistentDataPath + "/inventory.dat", JsonUtility.ToJson(data));
	}

	//data 
	public void Load() {
		print("persistentDataPath: " + Application.persistentDataPath);
		// With no file the defaults stay. A file that JsonUtility rejects with ArgumentException
		// is ignored. Null strings or arrays in the file keep their defaults, while numbers and
		// flags are always copied.
		if(File.Exists (Application.persistentDataPath + "/inventory.dat")) {
			try {
				data = JsonUtility.FromJson<Config>(File.ReadAllText(Application.persistentDataPath + "/inventory.dat"));
			} catch (ArgumentException) {
				data = null;
			}

			if(data == null) {
				return;
			}

			if(data.completedLevel != null) {
				completedLevel = data.completedLevel;
			}

			print ("Load: " + data.gemActArray);

			if(data.gemActArray != null) {
				gemActArray = data.gemActArray;
			}

			if(data.hintUnlock != null) {
				hintUnlock = data.hintUnlock;
			}

			if(data.wtUnlock != null) {
				wtUnlock = data.wtUnlock;
			}

			hintVr = data.hintVr;
			wtVr = data.wtVr;
			fbShare = data.fbShare;
			fbLike = data.fbLike;
			langSelVr = data.langSelVr;
			rateUsSet = data.rateUsSet;

			print ("Load: " + completedLevel);
		}
	}
}

/// <summary>
/// JsonUtility maps public fields by name, so renaming a field drops that value from existing
/// saves.
/// </summary>
[Serializable]
public class Config {
	public string completedLevel, hintUnlock, wtUnlock;
	public int hintVr, wtVr;
	public bool fbLike, fbShare;
	public bool[] gemActArray;
	public int langSelVr;
	public bool rateUsSet;
}
