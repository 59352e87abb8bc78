/*
 * Continues the walkthrough for the later levels using Room's static members directly: Enter, Add,
 * Drag, Item, Complete and Leave. Each test builds a scene, then drives it with single taps, the
 * Pick and Use helpers, or hand-built Touch arrays passed to Host.SetTouches for multi-finger and
 * held gestures. Scripts that need references are wired after With returns them, so fields such as
 * ball arrays, lock arrays, turtle cells and the particle prefab are filled before play starts.
 * R31 first writes a save file into a fresh temp directory and passes that directory to Enter, so
 * that level starts from a recorded state.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Room;

public class Rooms26To31 {
	/// <summary>
	/// Converts a world point to screen space with the main camera. fingerId is left at its default
	/// of 0.
	/// </summary>
	static Touch T(Vector2 world, TouchPhase phase) {
		return new Touch { position = Camera.main.WorldToScreenPoint(world), phase = phase };
	}

	/// <summary>
	/// Adds the component and returns it, so a scene object can be created, scripted and configured
	/// in one expression.
	/// </summary>
	static T With<T>(GameObject go) where T : Component {
		return go.AddComponent<T>();
	}

	/// <summary>
	/// The exit is a tappable child placed exactly on its parent's position and carries
	/// LoadNextLevelScript.
	/// </summary>
	static void Door(string name, GameObject parent) {
		With<LoadNextLevelScript>(Add(name, parent.transform.position.x, parent.transform.position.y, true, parent));
	}

	/// <summary>
	/// Taps an object and then waits 3 s before the next step.
	/// </summary>
	static void Pick(string name) {
		Host.Tap(name);
		Host.Wait(3);
	}

	/// <summary>
	/// Taps the item and then the target straight away, with no wait, unlike Select in the earlier
	/// levels.
	/// </summary>
	static void Use(string item, string target) {
		Host.Tap(item);
		Host.Tap(target);
	}

	/// <summary>
	/// Defaults to Stationary so a finger already down can be repeated each frame while it stays
	/// held.
	/// </summary>
	static Touch T(string name, TouchPhase phase = TouchPhase.Stationary) {
		return T(Host.Find(name).transform.position, phase);
	}

	[Fact]
	public void R26_WaterWheelMirrorRay() {
		SceneController sc = Enter(26, () => {
			With<PotLevelManager>(Add("SceneManager"));
			With<ArrangePot>(Add("Pot_Manager"));
			Add("BoxClosed", -2, -1, true);
			With<LubricantBottel>(Add("LubricantInBox", -2, 0, true));
			Add("LubricantZoomed");
			Item("Lubricant1");
			foreach (string n in new[] { "Boxopened01", "Boxopened02", "Flower1", "Flower2", "WaterLevel", "S27Water1", "S27Water2", "PotParanet", "RayFromPot" }) Add(n);
			Add("GateWallPopUp", -1, 1, true);
			GameObject bg = Add("BG02");
			With<WaterWheelManager>(Add("Wheel", 0, 0, true, bg));
			Add("WheelTopPointRef", 0, 0.5f, false, bg);
			foreach (string n in new[] { "ZoomedWater1", "ZoomedWatershade1", "ZoomedWatershade2" }) Add(n, 0, 0, false, bg);
			Add("ObjectForPopsup1", -1.5f, -1.4f);
			Add("PotShade", 1, -1);
			// Eleven pot pieces stacked on the pot's spot at (1, -1).
			for (int i = 1; i <= 11; i++) Add("PP" + i, 1, -1, true);
			GameObject pot = Add("pot", 1, -1, true);
			Add("RayFromMirrorToWall");
			Add("MirrorRayEndObj", 1, -1, false, pot);
			for (int i = 0; i < 7; i++) {
				// Seven wall pieces lie on an arc of radius 1.14 around (1, -1), at 266 to 284
				// degrees in 3-degree steps. Subtracting puts them above the pot: 266 degrees
				// gives about (1.08, 0.14).
				float a = (266 + 3 * i) * Mathf.Deg2Rad;
				Add("WallBroken" + (i + 1), 1 - 1.14f * Mathf.Cos(a), -1 - 1.14f * Mathf.Sin(a));
			}
			Door("NextLevelDoor", Add("NextLevelBg"));
		});
		Host.Tap("BoxClosed");
		Host.Tap("LubricantInBox");
		Host.Wait(3);
		Host.Tap("GateWallPopUp");
		// A wheel tap with nothing selected leaves Lubricant1 in the bar. After Lubricant1 is
		// selected, the next wheel tap uses it up.
		Host.Tap("Wheel");
		Assert.True(Host.Find("Lubricant1").activeSelf);
		Host.Tap("Lubricant1");
		Host.Tap("Wheel");
		Assert.Null(Host.Find("Lubricant1"));
		Host.Wait(3.1f);
		// Holds at radius 0.4 and then drags around the circle from 0 to 1300 degrees in 20-degree
		// steps. That is 65 moves, about 3.6 counter-clockwise turns, one frame each.
		Host.Press(new Vector2(0.4f, 0));
		Host.Step();
		for (int a = 0; a <= 1300; a += 20) {
			Host.Drag(0.4f * new Vector2(Mathf.Cos(a * Mathf.Deg2Rad), Mathf.Sin(a * Mathf.Deg2Rad)));
			Host.Step();
		}
		Host.Release();
		Assert.True(Host.Find("ZoomedWater1").activeSelf);
		Host.Tap("BackBtn");
		Host.Step();
		for (int i = 0; i < 11; i++) {
			// Each round, exactly one piece must be both active and enabled, or Single throws.
			// That piece is dropped at (1, -1.2).
			GameObject pp = Enumerable.Range(1, 11).Select(k => Host.Find("PP" + k)).Single(p => p.activeSelf && p.GetComponent<Collider2D>().enabled);
			Drag(pp.transform.position, new Vector2(1, -1.2f));
		}
		Host.Wait(1.1f);
		Drag(new Vector2(1, -1), new Vector2(1.5f, -1));
		Host.Wait(1.2f);
		// Pushes up 0.01 per frame for 30 frames, from (1, -1) to (1, -0.7). The ray should then
		// reach the last wall piece.
		Host.Press(new Vector2(1, -1));
		Host.Step();
		for (int i = 1; i <= 30; i++) {
			Host.Drag(new Vector2(1, -1 + i * 0.01f));
			Host.Step();
		}
		Host.Release();
		Assert.True(Host.Find("WallBroken7").activeSelf);
		Host.Wait(3.2f);
		Assert.True(Complete(sc));
		Assert.Equal("Scene27", Leave("NextLevelDoor"));
	}

	[Fact]
	public void R27_BirdsPendulumCanonMirror() {
		SceneController sc = Enter(27, () => {
			GameObject bg = Add("Bg");
			With<smallBoxArea>(Add("smallBoxArea", -1.5f, -1, true));
			With<S28BgScript>(bg);
			Add("Mirror1");
			foreach (string n in new[] { "BirdZoomed1", "BirdZoomed22", "SymbolZoomed", "ballZoomed", "MirrorZoomed", "DoorOpened02" }) Add(n);
			foreach (string n in new[] { "BirdInv1", "BirdInv2", "MirrorInv", "SymbolInv", "BallInv", "StoneInv1", "StoneInv2", "StoneInv3" }) Item(n);
			// Three zoomed stones at x -1.6, -0.7 and 0.2 on y 0, picked up later by the mirror
			// strokes.
			for (int i = 0; i < 3; i++) Add("StoneZoomed" + (i + 1), -1.6f + 0.9f * i, 0, true);
			With<birdInScene1>(Add("Bird1", -1.5f, 1, true));
			With<birdInScene2>(Add("Bird2", -0.5f, 1, true));
			With<smallBallArea>(Add("smallBallArea", 0.5f, 1, true));
			With<smallCanonArea>(Add("smallCanonArea", -0.5f, -1, true));
			With<smallTatooArea>(Add("smallTatooArea", 0.5f, -1, true));
			With<smallDoorArea>(Add("smallDoorArea", 1.1f, 0, true, bg));
			GameObject balls = Add("BS2BallsBg");
			With<BS2BallsAreaScript>(Add("BallsArea", 0, 1, true, balls));
			for (int i = 1; i <= 8; i++) Add("Ball" + i, 0, 0, false, balls);
			GameObject box = Add("S28BoxBg1");
			With<GemBoxScript>(box);
			for (int i = 0; i < 8; i++) With<GemMoveScript>(Add("Gem" + (i + 1), -1.4f + 0.38f * i, -0.45f, true, box)).GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
			foreach (string n in new[] { "BoxClosed", "BoxOpened", "OpenedCompartment" }) Add(n, 0, 0, false, box);
			With<BirdOnBoxScript>(Add("BirdOnBox1", -1, 0.8f, true, box));
			With<BirdOnBoxScript>(Add("BirdOnBox2", 0, 0.8f, true, box));
			With<S28SymbolScript>(Add("Symbol", 1, 0.8f, true, box));
			GameObject canon = Add("CanonBg");
			Add("BallFromCanon", 0, 0.5f, true, canon);
			With<BallFromCanon>(Host.Find("BallFromCanon"));
			With<CanonSymbolScript>(Add("CanonSymbol", 0, 0.5f, true, canon));
			GameObject tattoo = Add("TattooZoomed");
			With<BallOnHeadScript>(Add("Head", 0, 0, true, tattoo));
			Add("BallOnHead", 0, 0, false, tattoo);
			Add("MirrorOntattoo", 0, 0, false, tattoo);
			GameObject door = Add("DoorZoomed");
			With<S28DoorClossed>(Add("DoorClossed", 0, 0, true, door));
			for (int i = 1; i <= 3; i++) Add("StoneOnDoor" + i, 0, 0, false, door);
			Add("DoorOpened", 0, 0, false, door);
		});
		Pick("Bird1");
		Pick("Bird2");
		Host.Tap("smallBallArea");
		Host.Tap("BallsArea");
		Host.Wait(1);
		// Records whether each ball's z rotation is past 180. The gem moves below are read from
		// this.
		bool[] up = Enumerable.Range(1, 8).Select(i => Host.Find("Ball" + i).transform.eulerAngles.z > 180).ToArray();
		Host.Tap("BackBtn");
		Host.Tap("smallBoxArea");
		Host.Tap("Gem1");
		// The first tap drops Gem1 below its start row.
		Assert.True(Host.Find("Gem1").transform.position.y < -0.45f);
		for (int i = 0; i < 8; i++) {
			Vector2 p = Host.Find("Gem" + (i + 1)).transform.position;
			// Gem i moves 0.2 up when ball i was past 180 degrees, and 0.2 down otherwise.
			Drag(p, p + new Vector2(0, up[i] ? 0.2f : -0.2f));
		}
		Host.Wait(1.5f);
		Use("BirdInv1", "BirdOnBox1");
		Use("BirdInv2", "BirdOnBox2");
		Pick("Symbol");
		Host.Tap("BackBtn");
		Host.Tap("smallCanonArea");
		Use("SymbolInv", "CanonSymbol");
		Host.Wait(1.5f);
		Pick("BallFromCanon");
		Host.Tap("BackBtn");
		Host.Tap("smallTatooArea");
		Use("BallInv", "Head");
		Host.Wait(3);
		Host.Tap("BackBtn");
		// With the mirror selected, the door area opens no popup. Each stroke then hovers and taps
		// 0.3 right of and 0.2 below a zoomed stone.
		Host.Tap("MirrorInv");
		Host.Tap("smallDoorArea");
		Assert.False(sc.isPopupSet());
		for (int i = 0; i < 3; i++) {
			Vector2 p = new Vector2(-1.3f + 0.9f * i, -0.2f);
			Host.Drag(p);
			Host.Step();
			Host.Tap(p);
		}
		Host.Wait(3);
		Host.Tap("smallDoorArea");
		// The three stones go on the door one by one, and completion is checked before leaving
		// through the door area.
		for (int i = 1; i <= 3; i++) Use("StoneInv" + i, "DoorClossed");
		Assert.True(Complete(sc));
		Host.Tap("BackBtn");
		Assert.Equal("Scene28", Leave("smallDoorArea"));
	}

	[Fact]
	public void R29_CrystalBallChainsLevers() {
		SceneController sc = Enter(29, () => {
			With<GlowBallLevelManagerr>(Add("LevelManager"));
			Add("CristalBallGlow", 0, -1, true);
			With<DoorClosedThirtyFirst>(Add("ClosedDoor", 0, 0.5f));
			GameObject bg = Add("Bg");
			With<LoadNextLevelScript>(Add("OpenDoor", 0, 0.5f, true, bg));
			foreach (string n in new[] { "LockLeft", "LockRight", "Glow" }) Add(n);
			Add("ChainLeft", -1.5f, 1, true);
			Add("ChainRight", 1.2f, 1, true);
			Add("LeftLever", -1.5f, -0.5f, true);
			Add("RightLever", 1.2f, -0.5f, true);
		});
		// The inventory bar stays hidden during this level and is shown again once it is left.
		Assert.False(GameController.controller.getInvObj().activeSelf);
		SpriteRenderer bg = Host.Find("Bg").GetComponent<SpriteRenderer>();
		// Holding the crystal ball for 2 s raises the background alpha above 0.4. Lifting the
		// finger sets it to exactly 0.1 in one frame.
		Host.SetTouches(T("CristalBallGlow", TouchPhase.Began));
		Host.Wait(2);
		Assert.True(bg.color.a > 0.4f);
		Host.SetTouches();
		Host.Step();
		Assert.Equal(0.1f, bg.color.a);
		Host.SetTouches(T("CristalBallGlow", TouchPhase.Began));
		Host.Wait(5);
		// Keeps the ball touch held while a second touch begins on the target for one frame, stays
		// there for three, and then lifts.
		void TapSecond(string n) {
			Host.SetTouches(T("CristalBallGlow"), T(n, TouchPhase.Began));
			Host.Step();
			Host.SetTouches(T("CristalBallGlow"), T(n));
			Host.Step(3);
			Host.SetTouches(T("CristalBallGlow"));
			Host.Step();
		}
		// A first pass over both chains and both levers. After it, both levers' colliders must be
		// enabled before they are pressed again.
		foreach (string n in new[] { "ChainLeft", "ChainRight", "LeftLever", "RightLever" }) TapSecond(n);
		Assert.True(Host.Find("LeftLever").GetComponent<Collider2D>().enabled && Host.Find("RightLever").GetComponent<Collider2D>().enabled);
		TapSecond("LeftLever");
		TapSecond("RightLever");
		Host.SetTouches();
		Host.Wait(2.1f);
		Host.Tap("ClosedDoor");
		Assert.True(Complete(sc));
		Assert.Equal("Scene30", Leave("OpenDoor"));
		Assert.True(GameController.controller.getInvObj().activeSelf);
	}

	[Fact]
	public void R30_TwoFloatingBalls() {
		SceneController sc = Enter(30, () => {
			// The sparkle prefab is an inactive child of an inactive Prefabs object. It gets
			// ParticleSystem and ParticleMovement before it is handed to the level manager.
			GameObject prefab = Add("Sparkle", 0, 0, false, Add("Prefabs"));
			prefab.transform.parent.gameObject.SetActive(false);
			prefab.AddComponent<ParticleSystem>();
			prefab.AddComponent<ParticleMovement>();
			With<DoubleBallLevelManager>(Add("Level Manager")).m_particlePrefab = prefab;
			With<YellowBallManager>(Add("BallYellow", -1.8f, -1.2f, true));
			With<PurplrBallaManager>(Add("BallPurple", 1.5f, -1.2f, true));
			Add("BallYellowPos", -0.6f, 0.3f);
			Add("BallPurplePos", 0.6f, 0.3f);
			Add("DefferanceRefPos", 0.6f, 0.5f);
			With<KeyDoubleBall>(Add("Key", 0, 0.8f, true));
			Add("KeyZoomwd");
			Item("KeyInventory");
			With<DoorClosedThirtyTwo>(Add("DoorClosed", 0, -1, true));
			With<LoadNextLevelScript>(Add("OpenedDoor", 0, -1, true, Add("Bg")));
		});
		Vector2 y = Host.Find("BallYellow").transform.position, p = Host.Find("BallPurple").transform.position;
		Vector2 ys = new Vector2(-0.6f, 0.05f), ps = new Vector2(0.6f, 0.05f);
		// Drags both balls at once over 21 frames, Began on frame 0 and Moved after. Each ends
		// 0.25 below its target mark.
		for (int k = 0; k <= 20; k++) {
			Host.SetTouches(T(Vector2.Lerp(y, ys, k / 20f), k == 0 ? TouchPhase.Began : TouchPhase.Moved), T(Vector2.Lerp(p, ps, k / 20f), k == 0 ? TouchPhase.Began : TouchPhase.Moved));
			Host.Step();
		}
		Host.Wait(0.5f);
		Host.SetTouches();
		Host.Wait(2);
		// Two seconds after release, the yellow ball sits on BallYellowPos at (-0.6, 0.3, 0).
		Assert.Equal(new Vector3(-0.6f, 0.3f, 0), Host.Find("BallYellow").transform.position);
		Pick("Key");
		Host.Tap("DoorClosed");
		// A door tap without the key does not complete the level.
		Assert.False(Complete(sc));
		Use("KeyInventory", "DoorClosed");
		Assert.True(Complete(sc));
		Assert.Equal("Scene30", Leave("OpenedDoor"));
		Assert.True(Host.Find("Updates").activeSelf);
	}

	[Fact]
	public void R31_TimedSymbolsMummyEscape() {
		string dir = System.IO.Directory.CreateTempSubdirectory().FullName;
		// The save marks Level30 completed and holds 32 true entries in gemActArray.
		System.IO.File.WriteAllText(dir + "/inventory.dat", "{\"completedLevel\":\"Level30\",\"langSelVr\":0,\"rateUsSet\":true,\"gemActArray\":[" + string.Join(",", Enumerable.Repeat("true", 32)) + "]}");
		Enter(30, () => {
			With<S30SmallPuzzle>(Add("smallPuzzle", -1, -1, true));
			With<smallMummy>(Add("smallMummy", 0.5f, -1, true));
			With<SceneIconScript>(Add("SceneIcon", -1, 1, true));
			foreach (string n in new[] { "IconZoomed", "GemYellowZoom", "BGBack", "BG2", "ClimaxBg", "StoneDoor", "StoneDoor02", "Stuck", "Congrats", "Escaped" }) Add(n);
			Item("IconInventory");
			Item("GemYellowInv");
			With<StoneDoorScript>(Add("StoneDoorObj"));
			With<ExitPath>(Add("ExitPath", 0, 0, true));
			for (int i = 1; i <= 12; i++) Add("Dust" + i);
			GameObject puzzle = Add("puzzleBg");
			With<S30PuzzleScript>(puzzle);
			for (int i = 0; i < 10; i++) Add("Symbol" + (i + 1), -1.5f + i % 5 * 0.6f, 0.5f - i / 5 * 0.6f, true, puzzle).GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
			for (int i = 11; i <= 20; i++) Add("Symbol" + i, 0, 0, false, puzzle);
			foreach (string n in new[] { "BoxClosed", "BoxOpened", "RedGlow", "YellowGlow", "TimeUpText", "Dig1", "Dig2" }) Add(n, 0, -0.8f, false, puzzle);
			Add("Icon", -1, -0.8f, true, puzzle);
			With<GemYellow2>(Add("GemYellow2", 1, -0.8f, true, puzzle));
			GameObject mummy = Add("MummyBg");
			With<S30MummyScript>(mummy);
			With<GemYellow1>(Add("GemYellow1", 0, 0, true, mummy));
			Add("MummyGlow", 0, 0, false, mummy);
			foreach ((string c, int n) in new[] { ("GemBlue", 14), ("GemGreen", 6), ("GemPink", 10), ("GemPurple", 2) })
				for (int i = 1; i <= n; i++) Add(c + i, 0, 0, false, mummy);
		}, dir);
		Pick("SceneIcon");
		Host.Tap("smallPuzzle");
		Use("IconInventory", "Icon");
		// Exactly one of Symbol11-20 is shown as the prompt, and it asks for Symbol(i) where
		// Symbol(i + 10) is lit.
		int Prompt() => Enumerable.Range(1, 10).Single(i => Host.Find("Symbol" + (i + 10)).activeSelf);
		Host.Tap("Symbol" + Prompt());
		// Taps the next symbol round instead, so a prompt of 4 taps 5 and a prompt of 10 taps 1.
		// The wrong tap is checked through BoxClosed's x scale of 0.2.
		Host.Tap("Symbol" + (Prompt() % 10 + 1));
		Assert.Equal(0.2f, Host.Find("BoxClosed").transform.localScale.x, 3);
		// Twenty correct answers in a row open the box.
		for (int k = 0; k < 20; k++) Host.Tap("Symbol" + Prompt());
		Assert.True(Host.Find("BoxOpened").activeSelf);
		Pick("GemYellow2");
		Host.Tap("BackBtn");
		Host.Tap("smallMummy");
		Use("GemYellowInv", "GemYellow1");
		Host.Wait(10);
		// Counts the active gems other than GemYellow1. The 32 equals 14 + 6 + 10 + 2 gems built
		// under MummyBg, and also the 32 saved entries.
		Assert.Equal(32, Host.Find("MummyBg").transform.Cast<Transform>().Count(t => t.name.StartsWith("Gem") && t.name != "GemYellow1" && t.gameObject.activeSelf));
		Host.Wait(5.5f);
		// The exit path is tapped twice with 3.5 s waits. The end shows Congrats instead of Stuck,
		// with Escaped fully opaque.
		Host.Tap("ExitPath");
		Host.Wait(3.5f);
		Host.Tap("ExitPath");
		Host.Wait(3.5f);
		Assert.False(Host.Find("Stuck").activeSelf);
		Assert.True(Host.Find("Congrats").activeSelf);
		Assert.Equal(1f, Host.Find("Escaped").GetComponent<SpriteRenderer>().color.a, 2);
	}

	[Fact]
	public void R28_FiveKeys() {
		SceneController sc = Enter(28, () => {
			With<SplinkManager>(Add("SplinkManager"));
			GameObject main = Add("MainBg");
			Add("BoxForKey", -2, -1.2f, true);
			Add("BoxNextPos", -2, -0.3f);
			With<KeyOnFrontBoxSelect>(Add("Key04", -2, -1.2f, true));
			With<InventorySelectPaperHint>(Add("PaperHintInv", 2.08f, 0, true));
			With<PaperRollSelect>(Add("PaperRoll", -1, -1.2f, true));
			With<SwordSelect>(Add("Sword", 0, -1.2f, true));
			foreach (string n in new[] { "Key4Inv", "BallsToInv", "Key2Inv", "key5Inv", "Key1Inv", "key3Inv", "SwordToInv" }) Item(n);
			foreach (string n in new[] { "Key04Zoomed", "paperhintZoomed", "Key02Zoomed", "SwordZoomed", "BallsZoomed", "Key05Zoomed", "Key03Zoomed", "key01Zoomed", "BGForZooming", "paperhint2" }) Add(n);
			With<ClockPopUp>(Add("ClockArea", -2, 0.6f, true));
			With<ColorBallBoxPopUp>(Add("BoxArea", -1, 0.6f, true));
			With<ColorBallBalancePopUp>(Add("BalanceArea", 0, 0.6f, true));
			With<TurtlePopUp>(Add("TurtleArea", 1, 0.6f, true));
			With<TreasurBoxPopUp>(Add("TreasureArea", -2, -0.3f, true));
			With<DoorClosedTwentyNine>(Add("Door", -1, -0.3f, true));
			With<LoadNextLevelScript>(Add("DoorOpened", -1, -0.3f, true, main));
			GameObject clock = Add("ClockBg");
			With<ClockManager>(clock);
			foreach (string n in new[] { "needle01", "needle02", "button", "ClockOpening" }) Add(n, 0, 0, false, clock);
			foreach ((string n, float x) in new[] { ("RightButton1", -1.8f), ("RightButton2", -0.8f), ("LeftButton1", 0.2f), ("LeftButton2", 1.2f) }) Add(n, x, 0, true, clock);
			With<KeyOnClockSelect>(Add("Key02", 0, -1.2f, true, clock));
			GameObject box = Add("BGForZooming1");
			With<ColorBallBoxManager>(box);
			Add("BoxZoomed", 0, 0, true, box);
			Add("BoxCut", 0, 0, false, box);
			With<ColorBallSelect>(Add("Gems", 1, -1.2f, true, box));
			GameObject bal = Add("L29PuzzleBg");
			ColorBallBalancing b = With<ColorBallBalancing>(bal);
			Add("TopHolesHit", 0, -1.2f, true, bal);
			foreach (string n in new[] { "Top", "OpenedCompartement", "ClosedCompartement", "GemGlow" }) Add(n, 0, 0, false, bal);
			With<KeyOnColorBallSelect>(Add("Key05", 1, -1.2f, true, bal));
			b.m_balls = Enumerable.Range(1, 6).Select(i => Add("Ball" + i, -1.5f + i * 0.5f, 0.6f, true, bal)).ToArray();
			b.m_ballsPositions = Enumerable.Range(1, 6).Select(i => Add("Pos" + i, -1.5f + i * 0.5f, -0.3f, true, bal)).ToArray();
			foreach (GameObject g in b.m_balls.Concat(b.m_ballsPositions)) g.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
			GameObject turtle = Add("TurtleBg");
			TurtleManager tm = With<TurtleManager>(turtle);
			Add("TurtleHead01", 0, 0, false, turtle);
			Add("TurtleHead02", 0, 0, false, turtle);
			With<KeyOnTurtleSelect>(Add("Key03", 1, -1.2f, true, turtle));
			for (int i = 0; i < 12; i++) {
				GameObject cell = Add("Cell" + i, -1.5f + i % 4 * 0.6f, 0.6f - i / 4 * 0.6f, true, turtle);
				cell.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
				TurtleColorBox t = With<TurtleColorBox>(cell);
				t.m_turtleManager = tm;
				t.m_row = i / 4;
				t.m_col = i % 4;
				t.m_colores = Enumerable.Range(0, 4).Select(k => Add("Colour" + k, cell.transform.position.x, cell.transform.position.y, false, cell)).ToArray();
			}
			GameObject tb = Add("BoxBg");
			TreasureBoxManager tr = With<TreasureBoxManager>(tb);
			foreach (string n in new[] { "BoxTop", "TiedChain", "Chain" }) Add(n, 0, 0, false, tb);
			tr.m_lock = Enumerable.Range(1, 4).Select(i => Add("Lock" + i, -2.1f + i * 0.6f, 0, true, tb)).ToArray();
			tr.m_openLock = Enumerable.Range(1, 4).Select(i => Add("OpenLock" + i, 0, 0, false, tb)).ToArray();
			With<KeyOnTreasurBoxSelect>(Add("key01", 1, -1.2f, true, tb));
		});
		Host.Tap("BoxForKey");
		Host.Wait(1.1f);
		Pick("Key04");
		Host.Tap("ClockArea");
		// Eight RightButton2 presses and two LeftButton1 presses must leave the clock shut.
		for (int i = 0; i < 8; i++) Host.Tap("RightButton2");
		for (int i = 0; i < 2; i++) Host.Tap("LeftButton1");
		Assert.False(Host.Find("ClockOpening").activeSelf);
		Host.Tap("BackBtn");
		Pick("PaperRoll");
		Host.Tap("ClockArea");
		// After the paper roll is taken, one press each of RightButton1 and RightButton2 opens the
		// clock and lets Key02 be picked up.
		Host.Tap("RightButton1");
		Host.Tap("RightButton2");
		Pick("Key02");
		Host.Tap("BackBtn");
		Pick("Sword");
		Host.Tap("BoxArea");
		Use("SwordToInv", "BoxZoomed");
		Pick("Gems");
		Host.Tap("BackBtn");
		Host.Tap("BalanceArea");
		Use("BallsToInv", "TopHolesHit");
		// Balls 1-4 go to matching positions, while 5 and 6 swap places.
		foreach ((int ball, int pos) in new[] { (1, 1), (2, 2), (3, 3), (4, 4), (5, 6), (6, 5) }) Use("Ball" + ball, "Pos" + pos);
		// Using Ball2 on Ball6 leaves the compartment shut. Using Ball2 on Ball5 then makes Key05
		// pickable.
		Use("Ball2", "Ball6");
		Host.Wait(1.1f);
		Assert.False(Host.Find("OpenedCompartement").activeSelf);
		Use("Ball2", "Ball5");
		Host.Wait(1.1f);
		Pick("Key05");
		Host.Tap("BackBtn");
		Host.Tap("TurtleArea");
		for (int i = 0; i < 12; i++)
			while (!Host.Find("Cell" + i).transform.Cast<Transform>().First().gameObject.activeSelf) Host.Tap("Cell" + i);
		Pick("Key03");
		Host.Tap("BackBtn");
		Host.Tap("TreasureArea");
		// Each collected key opens the lock given here, and the last key from the box then opens
		// the door.
		Use("Key4Inv", "Lock1");
		Use("Key2Inv", "Lock2");
		Use("key5Inv", "Lock3");
		Use("key3Inv", "Lock4");
		Pick("key01");
		Host.Tap("BackBtn");
		Use("Key1Inv", "Door");
		Assert.True(Complete(sc));
		Assert.Equal("Scene29", Leave("DoorOpened"));
	}
}
