/*
 * Drives the game's menu and shop screens through the Host harness. Taps, waits and key holds go
 * in; the checks read back object visibility, audio state, GameController values and the strings
 * recorded in Host.Requests. Outside services are seen only as those recorded strings, such as an
 * "OpenURL ..." request or a full-screen ad request. Tests that need state to last run in a temp
 * folder: they send OnApplicationPause, then restart on that folder with Play.Start(dir). Paid and
 * done flags on the store and Facebook are switched on inside try/finally so they are always
 * reset.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using ChartboostSDK;
using Facebook.Unity;
using Soomla.Store;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Prefix of a recorded walkthrough video request; tests append one room's video id to match
	/// only that room's video.
	/// </summary>
	const string Video = "OpenURL https://www.youtube.com/watch?v=";
	/// <summary>
	/// Recorded request for a full-screen ad, so Count(FullAd) gives how many ads the test has
	/// shown so far.
	/// </summary>
	const string FullAd = "Chartboost showInterstitial";

	/// <summary>
	/// activeInHierarchy is false when any parent is inactive, so an object inside a closed panel
	/// counts as not shown even if its own flag is on.
	/// </summary>
	static bool Shown(string name) {
		return Host.Find(name).activeInHierarchy;
	}

	static int Count(string request) {
		return Host.Requests.Count(r => r == request);
	}

	/// <summary>
	/// The balance is read from the sprite name on WtDig1: two digits, "00" at the start and "04"
	/// once getWtVr reaches 4.
	/// </summary>
	static string Balance() {
		return Host.Find("WtDig1").GetComponent<SpriteRenderer>().sprite.name;
	}

	// Enters a room as Room.Enter does, keeping the save folder for a restart.
	static void Enter(string dir, int level) {
		Play.Start(dir);
		Camera.main.GetComponent<SceneController>().LoadLevel(level);
		// Gives the level requested through LoadLevel three steps to load before the caller taps
		// anything.
		Host.Step(3);
	}

	/// <summary>
	/// Tests send this before restarting on the same folder, and then expect the state they reached
	/// to be read back.
	/// </summary>
	static void Pause() {
		GameController.controller.gameObject.SendMessage("OnApplicationPause");
	}

	[Fact]
	public void SettingsSwitchSoundAndMusicReplayLevelSelectAndClose() {
		Play.Start();
		// Both the Level1 tap and the later replay load Scene1, registered here with a Box whose
		// collider shows whether the scene still takes taps while a panel is open.
		Host.RegisterScene("Scene1", () => { Layouts.MainCamera(); Room.Add("Box", 1, -1, true); });
		Host.Tap("PlayButton");
		Host.Wait(2.5f);
		Host.Tap("LangYesBtn");
		Host.Step(3);
		Host.Tap("Level1");
		Host.Step(3);
		SceneController first = Camera.main.GetComponent<SceneController>();
		AudioSource bgSound = Host.Find("BgSound").GetComponent<AudioSource>(), ambience = Host.Find("gmMusic").GetComponent<AudioSource>();
		// Starts the ambience so the sound toggles have a playing source: SoundOff must stop
		// gmMusic and SoundOn must restart it.
		GameController.controller.playMusic("Fire");

		Host.Tap("SettingBtn");
		Assert.True(Shown("settingsPanel"));
		Assert.False(Host.Find("Box").GetComponent<BoxCollider2D>().enabled);
		Host.Tap("SoundOff");
		Assert.False(ambience.isPlaying);
		Host.Tap("SoundOn");
		Assert.True(ambience.isPlaying);
		Host.Tap("MusicOff");
		Assert.False(bgSound.isPlaying);
		Host.Tap("MusicOn");
		Assert.True(bgSound.isPlaying);

		Host.Tap("RateUs1");
		Assert.Contains(Host.Requests, r => r.StartsWith("OpenURL market://details?id="));
		Host.Tap("LanguageSelect");
		Assert.True(Shown("LanguagePanel"));
		// While the language panel is open, the settings panel's BackBtn1 is hidden and BackBtn3
		// closes the language panel.
		Assert.False(Shown("BackBtn1"));
		Host.Tap("BackBtn3");
		Assert.False(Shown("LanguagePanel"));

		Host.Tap("Replay");
		Assert.True(Shown("YesBtn"));
		// Declining the replay closes settings without a reload: the SceneController is the same
		// instance and the box takes taps again.
		Host.Tap("NoBtn");
		Assert.False(Shown("settingsPanel"));
		Assert.Same(first, Camera.main.GetComponent<SceneController>());
		Assert.True(Host.Find("Box").GetComponent<BoxCollider2D>().enabled);
		Host.Tap("SettingBtn");
		Host.Tap("Replay");
		Host.Tap("YesBtn");
		// Accepting reloads Scene1, which brings a new SceneController and no open settings panel.
		Host.Step(3);
		Assert.Equal("Scene1", Application.loadedLevelName);
		Assert.NotSame(first, Camera.main.GetComponent<SceneController>());
		Assert.False(Shown("settingsPanel"));

		Host.Tap("SettingBtn");
		Host.Tap("BackBtn1");
		Assert.False(Shown("settingsPanel"));
		Assert.True(Host.Find("Box").GetComponent<BoxCollider2D>().enabled);
		Host.Tap("SettingBtn");
		// LevelSelectBtn loads LevelScene, where Level1's collider must be enabled so a level can
		// be picked.
		Host.Tap("LevelSelectBtn");
		Host.Step(3);
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Assert.True(Host.Find("Level1").GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void MailUsAsksForTheMailApp() {
		Room.Enter(1, () => { });
		Host.Tap("QuestionBtn");
		Host.Tap("MailUs");
		// Mail goes through Android intents: first an EXTRA_EMAIL extra is put on the intent, then
		// the current activity starts it.
		Assert.Contains(Host.Requests, r => r.StartsWith("Android android.content.Intent.putExtra android.content.Intent.EXTRA_EMAIL"));
		Assert.Contains("Android com.unity3d.player.UnityPlayer.currentActivity.startActivity android.content.Intent", Host.Requests);
	}

	[Fact]
	public void HintShowsTheRoomsHintAfterAFullScreenAdFromRoom11() {
		Room.Enter(11, () => { });
		Host.Tap("QuestionBtn");
		// From room 11 the hint stays hidden until HintBtn plays one full-screen ad; reopening the
		// question panel then shows Hint0011 without tapping HintBtn again.
		Assert.False(Shown("Hint0011"));
		Host.Tap("HintBtn");
		Assert.True(Shown("Hint0011"));
		Assert.False(Shown("Hint0010"));
		Assert.Equal(1, Count(FullAd));
		Host.Tap("BackBtn1");
		Host.Tap("QuestionBtn");
		Assert.True(Shown("Hint0011"));
	}

	[Fact]
	public void WalkthroughOfRooms1To10OpensAfterTheFullScreenAdTheirHintsWithout() {
		Room.Enter(10, () => { });
		Host.Tap("QuestionBtn");
		Host.Tap("HintBtn");
		Assert.True(Shown("Hint0010"));
		// Rooms 1 to 10 show the hint with no ad. The walkthrough then records exactly the ad
		// followed by this room's video, in that order.
		Assert.Equal(0, Count(FullAd));
		Host.Tap("WalkthroughBtn");
		Assert.Equal(new[] { FullAd, Video + "QMhndovO9n4" }, Host.Requests.Where(r => r == FullAd || r.StartsWith(Video)));
	}

	[Fact]
	public void WalkthroughFromRoom11AsksAVideoThenSpendsACredit() {
		Room.Enter(11, () => { });
		string video = Video + "CQfWtf43d3Q";
		Host.Tap("QuestionBtn");
		// The balance starts at "00", and a walkthrough tap with no credit opens neither the panel
		// nor CaveWay.
		Assert.Equal("00", Balance());
		Host.Tap("WalkthroughBtn");
		Assert.Equal(0, GameController.controller.getWtVr());
		Assert.False(Shown("CaveWay"));
		Assert.False(Shown("WTPanel"));
		// The test flag is static, so finally clears it even if the tap throws. With the flag on,
		// the walkthrough tap gives one credit ("01") and plays no video.
		try {
			Chartboost.setTestRewardedVideo(true);
			Host.Tap("WalkthroughBtn");
		} finally {
			Chartboost.setTestRewardedVideo(false);
		}
		Assert.Equal("01", Balance());
		Assert.False(Shown("CaveWay"));
		Assert.Equal(0, Count(video));

		// With one credit the walkthrough opens WTPanel, and WatchPopup spends the credit and
		// opens the video once.
		Host.Tap("WalkthroughBtn");
		Assert.True(Shown("WTPanel"));
		Host.Tap("WatchPopup");
		Assert.Equal("00", Balance());
		Assert.Equal(0, GameController.controller.getWtVr());
		Assert.Equal(1, Count(video));
		Assert.False(Shown("ThanksPurchasePopup"));
		Host.Tap("Close");
		// A room's walkthrough, once paid for, opens its video again for no credit: the count
		// rises to 2 and the balance stays 0.
		Host.Tap("WalkthroughBtn");
		Assert.Equal(2, Count(video));
		Assert.Equal(0, GameController.controller.getWtVr());
	}

	[Fact]
	public void WalkthroughPacksGoToTheStoreAndOnlyAPaidOneRaisesTheBalance() {
		Room.Enter(11, () => { });
		Host.Tap("QuestionBtn");
		Host.Tap("BuyBtn");
		// With nothing paid, each pack tap leaves the balance, the ads-free flag and the thanks
		// popup unchanged.
		foreach (string pack in new[] { "4WTBuy", "10WTBuy", "20WTBuy", "AdsFree" }) {
			Host.Tap(pack);
		}
		Assert.Equal(0, GameController.controller.getWtVr());
		Assert.False(GameController.controller.getadsFree());
		Assert.False(Shown("ThanksPurchasePopup"));
		try {
			// Only the four-pack is marked paid, so exactly 4 credits arrive and the view returns
			// from BuyPanel to HintPanel with the thanks popup.
			SoomlaStore.SetPaid("walk_through_4pack");
			Host.Tap("4WTBuy");
		} finally {
			SoomlaStore.SetPaid("walk_through_4pack", false);
		}
		Assert.Equal(4, GameController.controller.getWtVr());
		Assert.Equal("04", Balance());
		Assert.True(Shown("ThanksPurchasePopup"));
		Assert.True(Shown("HintPanel"));
		Assert.False(Shown("BuyPanel"));
	}

	[Fact]
	public void NoAdsBoughtTurnsTheBannerAndFullScreenAdsOffForGood() {
		string dir = Directory.CreateTempSubdirectory().FullName;
		Enter(dir, 11);
		// The banner is on when the room is entered, and a paid adsfree turns it off at once.
		Assert.True(Chartboost.bannerShown);
		Host.Tap("QuestionBtn");
		Host.Tap("BuyBtn");
		try {
			SoomlaStore.SetPaid("adsfree");
			Host.Tap("AdsFree");
		} finally {
			SoomlaStore.SetPaid("adsfree", false);
		}
		Assert.True(Shown("ThanksPurchasePopup"));
		Assert.False(Chartboost.bannerShown);
		Host.Tap("ThanksPlay");
		Assert.False(Shown("ThanksPurchasePopup"));
		Host.Tap("BackBtn1");
		Host.Tap("QuestionBtn");
		Host.Tap("HintBtn");
		// With ads off, a hint from room 11, which otherwise costs a full-screen ad, records none.
		Assert.Equal(0, Count(FullAd));
		Pause();

		// Re-entered on the same folder after the pause, room 12 keeps the banner off and no
		// longer offers AdFreeBuy.
		Enter(dir, 12);
		Assert.False(Chartboost.bannerShown);
		Host.Tap("QuestionBtn");
		Host.Tap("BuyBtn");
		Assert.False(Shown("AdFreeBuy"));
	}

	[Fact]
	public void LikeAndShareGiveTheirRewardOnlyWhenDoneAndOnce() {
		string dir = Directory.CreateTempSubdirectory().FullName;
		Enter(dir, 11);
		Host.Tap("QuestionBtn");
		Host.Tap("FBLike");
		// Without a completed like, the wait gives no reward and getFbLike stays false.
		Host.Wait(1.5f);
		Assert.Equal(0, GameController.controller.getWtVr());
		Assert.False(GameController.controller.getFbLike());
		Host.Tap("BackBtn1");
		Host.Tap("QuestionBtn");
		try {
			FB.SetLikeDone(true);
			FB.SetShareDone(true);
			Host.Tap("FBLike");
			Host.Wait(1.5f);
			// Each completed action adds 2 credits: 2 after the like and 4 after the share.
			// Afterwards neither button is offered again.
			Assert.Equal(2, GameController.controller.getWtVr());
			Assert.True(Shown("FBShare"));
			Host.Tap("FBShare");
		} finally {
			FB.SetLikeDone(false);
			FB.SetShareDone(false);
		}
		Assert.Equal(4, GameController.controller.getWtVr());
		Assert.False(Shown("FBShare"));
		Host.Tap("BackBtn1");
		Host.Tap("QuestionBtn");
		Assert.False(Shown("FBLike"));
		Assert.False(Shown("FBShare"));
		Pause();

		Play.Start(dir);
		// After a pause and a restart on the same folder, both flags and the 4 credits are read
		// back.
		Assert.Equal((true, true, 4), (GameController.controller.getFbLike(), GameController.controller.getFbShare(), GameController.controller.getWtVr()));
	}

	[Fact]
	public void RateUsBoardOpensTheStoreAndStaysGoneAfterARestart() {
		string dir = Directory.CreateTempSubdirectory().FullName;
		// Starts from a save file holding only langSelVr set to 0, and RateUsBoard is tapped
		// straight after the start.
		File.WriteAllText(Path.Combine(dir, "inventory.dat"), "{\"langSelVr\":0}");
		Play.Start(dir);
		Host.Tap("RateUsBoard");
		Assert.Contains(Host.Requests, r => r.StartsWith("OpenURL market://details?id="));
		Assert.False(Shown("RateUsBoard"));
		// A second start on the same folder must not bring the board back.
		Play.Start(dir);
		Assert.False(Shown("RateUsBoard"));
	}

	[Fact]
	public void EscapeShowsTheGamesPanelOverAStillScene() {
		Room.Enter(2, () => Room.Add("Box", 1, -1, true));
		// Escape is held across two steps and then released. After 2.5 seconds the games panel
		// covers the scene and the box no longer takes taps.
		Host.HoldKey(KeyCode.Escape, true);
		Host.Step(2);
		Host.HoldKey(KeyCode.Escape, false);
		Host.Wait(2.5f);
		Assert.True(Shown("GamesPanel"));
		Assert.False(Host.Find("Box").GetComponent<BoxCollider2D>().enabled);
		Host.Tap("GymEscape");
		// GymEscape opens a store link whose address contains EscapeGameGymEscape&.
		Assert.Contains(Host.Requests, r => r.StartsWith("OpenURL market://details?id=") && r.Contains("EscapeGameGymEscape&"));
		Host.Tap("AdsClose");
		Assert.False(Shown("GamesPanel"));
		Assert.True(Host.Find("Box").GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void GemPanelShowsTheCollectedGems() {
		Room.Enter(11, () => Room.Add("Gem0011", 1, -1, true).AddComponent<GemCollectScript>());
		Host.Tap("Gem0011");
		Host.Tap("GemIcon");
		Assert.True(Shown("GemPanel"));
		Assert.True(Shown("GemIcon11"));
		// Of GemIcon1 to GemIcon32, exactly one is shown: the icon for the gem collected in room
		// 11.
		Assert.Equal(1, Enumerable.Range(1, 32).Count(i => Shown("GemIcon" + i)));
	}
}
