/*
 * Tests start-up from a saved inventory.dat. Each test writes the save JSON into a fresh temporary
 * folder, starts the game on it with Play.Start, and checks the home scene, the level menu and the
 * state GameController reports. To carry progress between runs, OnApplicationPause is sent and
 * Play.Start is called again on the same folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using ChartboostSDK;
using Xunit;

public class StartTests {
	/// <summary>
	/// A new folder per call keeps tests from sharing a save. A null json writes no file, while an
	/// empty string writes an empty one.
	/// </summary>
	static string Saved(string json) {
		string dir = Directory.CreateTempSubdirectory().FullName;
		if (json != null) {
			File.WriteAllText(Path.Combine(dir, "inventory.dat"), json);
		}
		return dir;
	}

	static void PlayTap() {
		Host.Tap("PlayButton");
		// After this 2.5 second wait, the tests expect the level scene to be loaded.
		Host.Wait(2.5f);
	}

	static void Pause() {
		// Sends OnApplicationPause without an argument to the GameController's object before a
		// restart.
		GameController.controller.gameObject.SendMessage("OnApplicationPause");
	}

	/// <summary>
	/// No file, an empty file and cut-off JSON must all fall back to Level0 with no rate-us board.
	/// A readable save with langSelVr shows the board unless rateUsSet is true.
	/// </summary>
	[Theory]
	[InlineData(null, "Level0", false)]
	[InlineData("", "Level0", false)]
	[InlineData("{\"completedLevel\":\"Level3\",", "Level0", false)]
	[InlineData("{\"completedLevel\":\"Level3\",\"langSelVr\":1}", "Level3", true)]
	[InlineData("{\"completedLevel\":\"Level3\",\"langSelVr\":1,\"rateUsSet\":true}", "Level3", false)]
	public void StartReadsTheSaveAndComesUpHome(string save, string completed, bool rateUs) {
		Play.Start(Saved(save));
		Assert.Equal("HomeScene", Application.loadedLevelName);
		Assert.True(Host.Find("PlayButton").GetComponent<BoxCollider2D>().enabled);
		Assert.False(Host.Find("GameLoadingBg").activeSelf);
		Assert.False(Host.Find("CaveWay").activeSelf);
		Assert.Equal(completed, GameController.controller.getcompletedLevel());
		Assert.Equal(rateUs, Host.Find("RateUsBoard").activeSelf);
	}

	[Fact]
	public void FirstPlayAsksTheLanguageOnce() {
		string dir = Saved(null);
		Play.Start(dir);
		PlayTap();
		Assert.True(Host.Find("LanguagePanel").activeSelf);
		Host.Tap("Russian");
		Host.Tap("LangYesBtn");
		Host.Step(3);
		Assert.Equal("LevelScene", Application.loadedLevelName);
		// Confirming Russian must set the language value to 2.
		Assert.Equal(2, GameController.controller.getLangSelVr());
		Assert.Equal("Replay", Host.Find("Replay").GetComponent<SpriteRenderer>().sprite.name);

		Host.Tap("SettingBtn");
		Host.Tap("LanguageSelect");
		// Picking Spain and backing out, then confirming without a new pick, must keep the value
		// at 2.
		Host.Tap("Spain");
		Host.Tap("BackBtn3");
		Assert.False(Host.Find("LanguagePanel").activeSelf);
		Host.Tap("LanguageSelect");
		Host.Tap("LangYesBtn");
		Assert.Equal(2, GameController.controller.getLangSelVr());

		// After the restart, Play must go straight to the level scene without the language panel.
		Pause();
		Play.Start(dir);
		PlayTap();
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Assert.False(Host.Find("LanguagePanel").activeSelf);
	}

	[Fact]
	public void LevelSelectLocksPagesAndLoads() {
		// This builds 32 gem flags with only index 1 true, so levelGem2 shows and levelGem1 does
		// not.
		string gems = string.Join(",", Enumerable.Range(0, 32).Select(i => i == 1 ? "true" : "false"));
		Play.Start(Saved("{\"completedLevel\":\"Level2\",\"langSelVr\":0,\"rateUsSet\":true,\"gemActArray\":[" + gems + "]}"));
		PlayTap();
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Transform levels = Host.Find("Levels").transform;
		// With Level2 completed, 27 lock overlays must be active, Level3 must be open and Level4
		// locked.
		Assert.Equal(27, levels.Cast<Transform>().Count(t => t.name.StartsWith("LevelLock") && t.gameObject.activeSelf));
		Assert.True(Host.Find("Level3").GetComponent<BoxCollider2D>().enabled);
		Assert.False(Host.Find("Level4").GetComponent<BoxCollider2D>().enabled);
		Assert.True(Host.Find("levelGem2").activeSelf);
		Assert.False(Host.Find("levelGem1").activeSelf);

		Host.Tap("LevelRight");
		Host.Wait(2.5f);
		// One page to the right puts Levels at x -4.29. The locked Level4 then must not leave
		// LevelScene, while Level3 loads Scene3.
		Assert.Equal(-4.29f, levels.position.x, 2);
		Host.Tap("Level4");
		Host.Step(3);
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Host.Tap("LevelLeft");
		Host.Wait(2.5f);
		Assert.Equal(0f, levels.position.x, 2);
		Host.Tap("Level3");
		Host.Step(3);
		Assert.Equal("Scene3", Application.loadedLevelName);
		Assert.Equal(3, GameController.controller.getCurrentLevel());

		// The game loads HomeScene again after a download (SpriteResolver); its popups must not stay over the levels.
		Application.LoadLevel("HomeScene");
		Host.Step(3);
		PlayTap();
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Assert.Null(GameObject.Find("BackBtn2"));
	}

	[Fact]
	public void ProgressSurvivesARestart() {
		string dir = Saved("{\"completedLevel\":\"Level10\",\"langSelVr\":1}");
		Play.Start(dir);
		PlayTap();
		Host.Tap("Level11");
		Host.Step(3);
		Host.Tap("QuestionBtn");
		Host.Tap("HintBtn");
		// The rewarded-video test flag is on only around the walkthrough tap.
		Chartboost.setTestRewardedVideo(true);
		Host.Tap("WalkthroughBtn");
		Chartboost.setTestRewardedVideo(false);
		Host.Tap("BackBtn1");
		Host.Tap("SettingBtn");
		Host.Tap("LanguageSelect");
		Host.Tap("Spain");
		Host.Tap("LangYesBtn");
		Host.Tap("BackBtn1");
		SceneController scene = Camera.main.GetComponent<SceneController>();
		// Gem0011 is added before moving on, and after the restart gemActArray index 10 must read
		// true.
		scene.AddGem(new GameObject("Gem0011"));
		scene.LoadNextLevel();
		Host.Step(3);
		Assert.Equal("Scene12", Application.loadedLevelName);
		Pause();

		Play.Start(dir);
		GameController gc = GameController.controller;
		// The restart must read back Level11, the gem, the hint for Scene11, a walkthrough value
		// of 1, and 3 for the Spain pick.
		Assert.Equal(("Level11", true, "Scene11", 1, 3), (gc.getcompletedLevel(), gc.getgemActArray()[10], gc.getHintUnlock(), gc.getWtVr(), gc.getLangSelVr()));
		Assert.True(Host.Find("RateUsBoard").activeSelf);
		// After one tap on the rate-us board, the next start must not show it.
		Host.Tap("RateUsBoard");
		Play.Start(dir);
		Assert.False(Host.Find("RateUsBoard").activeSelf);
	}
}
