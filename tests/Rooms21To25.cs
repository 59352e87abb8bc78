/*
 * Plays five consecutive escape-room levels end to end. Each test first builds its scene inside
 * the Room.Enter callback with Room.Add and the helpers below, then replays the player's taps,
 * drags and waits through Host. It finishes by checking that Room.Complete holds and that
 * Room.Leave on the exit returns the next scene's name. Hot is the base of almost every tappable
 * object, and Inv, Door and Select build on it. Puzzle answers are kept as arrays at the top of
 * each test. Where a start state can vary, the steps read back positions, rotations or active
 * flags instead of replaying fixed moves. Order matters within a test: most actions only work
 * after an item has been picked up, selected or its zoom view opened.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Rooms21To25 {
	// A hotspot with a small collider, so close ones don't cover each other.
	static GameObject Hot(string name, float x, float y, GameObject parent = null) {
		// Room.Add with true must return an object that already has a BoxCollider2D, because the
		// next line reads it without a null check. A 0.4 square stays clear of the 0.45 and 0.5
		// spacings used by the hotspot rows below.
		GameObject go = Room.Add(name, x, y, true, parent);
		go.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		return go;
	}

	// An inventory item: tapped in the bar to select it.
	static void Inv(string name, string zoomed = null) {
		// Every inventory item sits at the same point (2.08, 0). A zoomed view, if named, is added
		// with Room.Add's default arguments.
		Hot(name, 2.08f, 0).AddComponent<InventorySelectScript>();
		if (zoomed != null) Room.Add(zoomed);
	}

	static void Select(string item) {
		// Waits 2 s before the tap, because callers use Select right after picking an item up or
		// leaving a view.
		Host.Wait(2);
		Host.Tap(item);
	}

	// The door and its open view, which leads on.
	static void Door(string closed, string opened) {
		// Both door states are hotspots at the same point under one Bg parent. Only the open state
		// carries LoadNextLevelScript, which is why the tests pass the open name to Room.Leave.
		GameObject bg = Room.Add("Bg");
		Hot(opened, 1.5f, -1.2f, bg).AddComponent<LoadNextLevelScript>();
		Hot(closed, 1.5f, -1.2f, bg);
	}

	// Swaps symbols by taps until slot j (at x -1.5 + j/2) holds Symbol(valid[j] + 1).
	static void SolveBoard(int[] valid) {
		// Slot j lies at x = -1.5 + 0.5j, so slot 0 is at -1.5 and slot 5 at 1.0. For example,
		// valid[0] = 11 means Symbol12 must end at x -1.5. A symbol already in its slot is not
		// tapped, and otherwise a tap on the symbol and then on the slot moves it.
		for (int j = 0; j < 6; j++) {
			Vector2 slot = new Vector2(-1.5f + j * 0.5f, 0);
			// The cast drops z. Unity's Vector2 inequality allows a tiny tolerance, so float
			// rounding in the layout does not trigger a needless swap.
			if ((Vector2)Host.Find("Symbol" + (valid[j] + 1)).transform.position != slot) {
				Host.Tap("Symbol" + (valid[j] + 1));
				Host.Tap(slot);
			}
		}
	}

	[Fact]
	public void R21_EyePillarSwordPillar() {
		// Sword numbers in drag order. The r-th sword dragged ends at y = -0.7 + 0.07r, so Sword1
		// is lowest at -0.7 and Sword4 highest at about -0.28.
		int[] swords = { 1, 6, 3, 2, 5, 4, 7 };
		SceneController sc = Room.Enter(22, () => {
			GameObject eyes = Room.Add("S22PillerZoomed");
			// Masks sit at y 0.8 above eyes at y 0.2, in five columns from x -1.0 to 1.0. Each
			// eye's glow starts inactive on top of its eye.
			for (int i = 1; i <= 5; i++) {
				Hot("Mask" + i, -1.5f + i * 0.5f, 0.8f, eyes);
				Hot("Eye" + i, -1.5f + i * 0.5f, 0.2f, eyes);
				Room.Add("EyeGlow" + i, -1.5f + i * 0.5f, 0.2f, false, eyes);
			}
			foreach (string n in new[] { "WoodenBrick1", "WoodenBrick2", "MaskGold" }) Room.Add(n, 0, 0, false, eyes);
			// Like every puzzle script here, EyePillerScript is added only after all its children
			// exist.
			eyes.AddComponent<EyePillerScript>();
			Inv("WoodenBrick1Inv", "WoodenBrickZoomed");
			GameObject pillar = Room.Add("S22Piller2Zoomed1");
			// The brick gap and the hidden brick that fills it share the point (1, 0.3).
			Hot("BrickGap", 1, 0.3f, pillar).AddComponent<WoodenBrickSword>();
			Room.Add("WoodenBrickForP2", 1, 0.3f, false, pillar);
			for (int i = 1; i <= 7; i++) {
				// Seven swords spaced 0.45 apart run from x -1.05 to 1.65 along y -1.2.
				Hot("S22Sword" + i, -1.5f + i * 0.45f, -1.2f, pillar).AddComponent<SwordScript>();
			}
			pillar.AddComponent<SwordPillerScript>();
			Hot("S22Key", -1, -1).AddComponent<S22KeyScript>();
			Inv("S22keyInv", "S22KeyZoomed");
			Door("S22DoorClosed", "S22DoorOpened");
			Host.Find("S22DoorClosed").AddComponent<S22DoorClosed>();
			Hot("smallPiller1", -2, -0.8f).AddComponent<smallPiller1Script>();
			Hot("smallPiller2", -2, -0.2f).AddComponent<smallPiller2Script>();
		});
		// After this tap, each mask press should light exactly one glow. The glow blinks, and the
		// count of off-to-on changes over 400 frames, plus the first lighting, gives the eye's
		// place in eyeByBlinks.
		Host.Tap("smallPiller1");
		string[] eyeByBlinks = new string[5];
		for (int i = 1; i <= 5; i++) {
			Host.Tap("Mask" + i);
			// Single throws unless exactly one of the five glows is active right after the mask
			// tap.
			GameObject glow = Enumerable.Range(1, 5).Select(k => Host.Find("EyeGlow" + k)).Single(g => g.activeSelf);
			int blinks = 1;
			for (int f = 0; f < 400; f++) {
				bool was = glow.activeSelf;
				Host.Step();
				if (!was && glow.activeSelf) blinks++;
			}
			// The glow's last character is its number, so EyeGlow3 stores Eye3. For example, two
			// further lightings give blinks = 3 and fill slot 2. More than five blinks would
			// overflow the array.
			eyeByBlinks[blinks - 1] = "Eye" + glow.name[^1];
		}
		// Drags every eye to (0, -0.5) in reverse order, most blinks first. The only check
		// afterwards is that the first eye in blink order is still active.
		foreach (string eye in eyeByBlinks.Reverse()) Room.Drag(Host.Find(eye).transform.position, new Vector2(0, -0.5f));
		Assert.True(Host.Find(eyeByBlinks[0]).activeSelf);
		// A mask clicked while another mask's eye glows puts that glow out, so none stays lit.
		Host.Tap("Mask1");
		Host.Tap("Mask2");
		Host.Wait(8);
		Assert.DoesNotContain(Enumerable.Range(1, 5), k => Host.Find("EyeGlow" + k).activeSelf);
		// The same drags again, now in ascending blink order.
		foreach (string eye in eyeByBlinks) Room.Drag(Host.Find(eye).transform.position, new Vector2(0, -0.5f));
		Host.Tap("BackBtn");
		Host.Tap("smallPiller2");
		Select("WoodenBrick1Inv");
		Host.Tap("BrickGap");
		Host.Wait(1);
		// Each sword keeps its x and moves only vertically, to the height set by its place in
		// swords.
		for (int r = 0; r < 7; r++) {
			Vector2 at = Host.Find("S22Sword" + swords[r]).transform.position;
			Room.Drag(at, new Vector2(at.x, -0.7f + r * 0.07f));
		}
		Host.Tap("S22Key");
		Host.Tap("BackBtn");
		Select("S22keyInv");
		Host.Tap("S22DoorClosed");
		// The level counts as complete only after the key has been used on the closed door, and
		// the open door is what leads to Scene23.
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("S22DoorOpened").activeSelf);
		Assert.Equal("Scene23", Room.Leave("S22DoorOpened"));
	}

	[Fact]
	public void R22_TileTattooKnobSlider() {
		string rows = "YGBRBGYGGBRBGGBBBRBBBRRRVRRRBBBRBBBGGBRBGGYGBRBGY";
		// Target point (x, y) for each of the six knobs. Each knob starts 0.3 to the right of its
		// point and is dragged back onto it near the end.
		float[,] knobs = { { -0.9f, 0.7f }, { -1.066f, -0.417f }, { -0.295f, 0.895f }, { 0.116f, 0.884f }, { 0.491f, -0.107f }, { 0.485f, -0.405f } };
		SceneController sc = Room.Enter(23, () => {
			Hot("YellowBrickInHand", 1.2f, -0.4f).AddComponent<YellowBrick>();
			Inv("YellowBrickToInv", "YellowBrickZoomed");
			GameObject tattoo = Room.Add("S23PuzzleBg");
			foreach (var (colour, count) in new[] { ("Iconblue", 20), ("Icongreen", 12), ("IconRed", 12), ("IconViolet", 1), ("Iconyellow", 4) }) {
				// All 49 icons are created at the origin. The test later finds them only through
				// Physics2D.OverlapPoint at the grid cells.
				for (int i = 1; i <= count; i++) Hot(colour + i, 0, 0, tattoo).GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
			}
			foreach (string n in new[] { "Hand1", "Hand2", "IconGlow", "S23HintBg", "S23Hint" }) Room.Add(n);
			Hot("Paper", 0.4f, -0.4f).AddComponent<PaperScript>();
			Inv("PaperHintToInv", "PaperHintZoomed");
			Hot("Cloth", -0.2f, -0.4f).AddComponent<ClothScript>();
			Inv("ClothToInv", "ClothZoomed");
			GameObject dusts = Room.Add("Dusts");
			// Dust i sits in column i % 10 and row i / 10, 0.2 apart. Dust (i = 0, with no number)
			// is at (-1.2, -1), and Dust36 is at (0, -1.6).
			for (int i = 0; i <= 36; i++) Hot(i == 0 ? "Dust" : "Dust" + i, -1.2f + i % 10 * 0.2f, -1 - i / 10 * 0.2f, dusts).GetComponent<BoxCollider2D>().size = new Vector2(0.15f, 0.15f);
			dusts.AddComponent<DustRemove>();
			Hot("smallTatoo", -2, -0.4f).AddComponent<smallTatoo>();
			tattoo.AddComponent<TattooScript>();
			GameObject box = Room.Add("ToOpeneBox01");
			Hot("KnobBox", 1.2f, 0.3f, box).AddComponent<KnobBoxScript>();
			GameObject knobBox = Room.Add("ToOpeneBox02", 0, 0, false, box);
			for (int p = 1; p <= 14; p++) {
				// Paths 1-2 belong to knob 0, 3-4 to knob 1, and so on up to knob 3. Paths 9-11
				// all use knob 4 and paths 12-14 all use knob 5, because of the cap. Each 0.6-wide
				// strip centred 0.15 right of its knob point covers both the knob's start and its
				// target.
				int k = Math.Min((p - 1) / 2, p < 12 ? 4 : 5);
				Hot("Path" + p, knobs[k, 0] + 0.15f, knobs[k, 1], knobBox).GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.2f);
			}
			for (int k = 0; k < 6; k++) {
				Hot("S23Knobe" + (k + 1), knobs[k, 0] + 0.3f, knobs[k, 1], knobBox).AddComponent<KnobScript>().GetComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.25f);
			}
			knobBox.AddComponent<KnobPuzzleScript>();
			Hot("S23BoxClosed", -1.8f, -1).AddComponent<S23BoxClosed>();
			Room.Add("S23BoxOpened", -1.8f, -1);
			Hot("S23key", 1, -1).AddComponent<S23keyScript>();
			Inv("S23keyTOInv", "S23keyZoomed");
			Door("S23DoorClosed", "DoorOpened");
			Host.Find("S23DoorClosed").AddComponent<S23DoorClosed>();
		});
		// The cloth is selected before the dust is tapped, and the assert checks it is used up
		// after all 37 dust pieces are cleared.
		Host.Tap("Paper");
		Host.Tap("Cloth");
		Select("ClothToInv");
		for (int i = 0; i <= 36; i++) Host.Tap(i == 0 ? "Dust" : "Dust" + i);
		Assert.Null(Host.Find("ClothToInv"));
		Host.Tap("smallTatoo");
		// Column i % 7 and row i / 7. For example, i = 8 gives (-0.88, 0.75) and i = 48 gives
		// (0.67, -1.0).
		Vector2 Cell(int i) => new Vector2(-1.19f + i % 7 * 0.31f, 1.10f - i / 7 * 0.35f);
		string Tile(int i) => Physics2D.OverlapPoint(Cell(i)).name;
		// Maps a grid letter to the icon-name prefix, so Y gives Iconyellow and B gives Iconblue.
		// StartsWith then matches any numbered copy.
		string Want(int i) => "Icon" + new[] { "yellow", "green", "blue", "Red", "Violet" }["YGBRV".IndexOf(rows[i])];
		// Works like a selection sort. A wrong cell is tapped, then the first later cell that
		// holds the wanted colour but is itself wrong. Because the colour counts match the grid,
		// such a cell exists whenever the two taps exchange tiles, so First does not throw.
		for (int i = 0; i < 49; i++) {
			if (!Tile(i).StartsWith(Want(i))) {
				Host.Tap(Cell(i));
				Host.Tap(Cell(Enumerable.Range(i + 1, 48 - i).First(j => Tile(j).StartsWith(Want(i)) && !Tile(j).StartsWith(Want(j)))));
			}
		}
		Host.Wait(3.5f);
		Assert.False(sc.isPopupSet());
		Assert.Null(Host.Find("PaperHintToInv"));
		Host.Tap("YellowBrickInHand");
		Host.Tap("S23BoxClosed");
		Select("YellowBrickToInv");
		Host.Tap("KnobBox");
		Vector2 knob1 = Host.Find("S23Knobe1").transform.position;
		// A drag 0.4 upward leaves knob 1's 0.2-tall path strip, and the knob must stay where it
		// started.
		Room.Drag(knob1, knob1 + new Vector2(0, 0.4f));
		Assert.Equal(knob1, (Vector2)Host.Find("S23Knobe1").transform.position);
		for (int k = 0; k < 6; k++) {
			// Each knob is dragged 0.3 to the left, from its start back onto its target point.
			Room.Drag(new Vector2(knobs[k, 0] + 0.3f, knobs[k, 1]), new Vector2(knobs[k, 0], knobs[k, 1]));
		}
		Host.Wait(3.5f);
		Host.Tap("S23key");
		Select("S23keyTOInv");
		Host.Tap("S23DoorClosed");
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene24", Room.Leave("DoorOpened"));
	}

	/// <summary>
	/// A single touch with finger 0 at a world point, followed by one frame so the scene reads it.
	/// </summary>
	static void Finger(TouchPhase phase, Vector2 world) {
		Host.SetTouches(new Touch { fingerId = 0, phase = phase, position = Camera.main.WorldToScreenPoint(world) });
		Host.Step();
	}

	[Fact]
	public void R23_ClipsSymbolsStoneCoin() {
		string[] symbols = { "Yellow", "Violet", "Green", "Red" };
		SceneController sc = Room.Enter(24, () => {
			GameObject puzzle = Room.Add("PuzzleBg");
			for (int i = 1; i <= 6; i++) {
				// White gems 1-6 run from x -1.0 to 1.5 at y 0.3, with a closed clip for each
				// added inactive.
				Hot("WhiteGem" + i, -1.5f + i * 0.5f, 0.3f, puzzle);
				Room.Add("ClipClosed" + i, 0, 0, false, puzzle);
			}
			Hot("GreenGem", 1, 0.3f, puzzle).AddComponent<GreenGemScript>();
			puzzle.AddComponent<S24PuzzleScript>();
			Inv("GreenGemInv", "GreenGemZoomed");
			foreach (string n in new[] { "GreenGemOnPot", "PotTop", "StoneGlow", "HintBgForSculptureStone", "doorLeftside", "doorRightside", "ToHideStones" }) Room.Add(n);
			foreach (string n in symbols) {
				// Sets z to -1 after Hot has placed the symbol, which puts it at z -1 while Hot
				// objects stay at z 0.
				Hot(n + "Symbol", 0, 0.5f).transform.position = new Vector3(0, 0.5f, -1);
				Inv(n + "SymbolInv", n + "SymbolZoomed");
			}
			GameObject stoneBg = Room.Add("StoneBg");
			for (int i = 1; i <= 4; i++) Hot("stonePot" + i, -2 + i * 0.5f, -0.5f, stoneBg);
			Room.Add("Stone", 1, -0.26f, false, stoneBg);
			Hot("Coin", 1, -0.3f, stoneBg).AddComponent<S24CoinScript>();
			Hot("StoneLift", 1, -0.26f, stoneBg).AddComponent<S24StoneScript>();
			Inv("CoinInv", "CoinZoomed");
			GameObject sculpture = Room.Add("SculpureZoomed");
			for (int i = 1; i <= 6; i++) Hot("StonePressEffect" + i, -2 + i * 0.5f, -0.5f, sculpture);
			Hot("Head", 1, 0.3f, sculpture).AddComponent<CoinOnhead>();
			Hot("doorframe", 1.2f, -1.3f, Room.Add("Bg")).AddComponent<S24DorframeScript>();
			Hot("smallPuzzle", -2, -1.3f).AddComponent<S24SmallPuzzle>();
			Hot("smallBottle", -1.4f, -1.3f).AddComponent<smallBottleScript>();
			Hot("smallStone", -0.8f, -1.3f).AddComponent<S24SmallStone>();
			Hot("smallSculpture", -0.2f, -1.3f).AddComponent<S24SmallSculpture>();
			Hot("smallHint", 0.4f, -1.3f).AddComponent<S24SmallHint>();
		});
		Host.Tap("smallPuzzle");
		// The gem order that clears this puzzle.
		foreach (int gem in new[] { 2, 3, 5, 4 }) Host.Tap("WhiteGem" + gem);
		Host.Tap("GreenGem");
		Host.Tap("BackBtn");
		Select("GreenGemInv");
		Host.Tap("smallBottle");
		Host.Wait(4.5f);
		// Each pass taps the first symbol still active, in list order. This relies on a caught
		// symbol going inactive, or the same one would be tapped again.
		foreach (string _ in symbols) Host.Tap(symbols.Select(n => n + "Symbol").First(n => Host.Find(n).activeSelf));
		Host.Wait(3); // a symbol caught far from the centre flies to the bar for up to about 4 s
		Host.Tap("smallStone");
		// Green put in pot 1 is refused and stays in the bar. The loop below then places Yellow,
		// Violet, Green and Red into pots 1 to 4.
		Select("GreenSymbolInv");
		Host.Tap("stonePot1");
		Assert.True(Host.Find("GreenSymbolInv").activeSelf);
		for (int i = 0; i < 4; i++) {
			Select(symbols[i] + "SymbolInv");
			Host.Tap("stonePot" + (i + 1));
		}
		Vector2 stone = Host.Find("StoneLift").transform.position;
		// Lifts the stone 1.4 up by touch and lets go, so it starts to slide back.
		Finger(TouchPhase.Began, stone);
		Finger(TouchPhase.Moved, stone + Vector2.up * 1.4f);
		Finger(TouchPhase.Ended, stone + Vector2.up * 1.4f);
		Host.SetTouches();
		// Grabbed again while it slides back, the stone stays where it is held.
		Host.Wait(1);
		Finger(TouchPhase.Began, Host.Find("StoneLift").transform.position);
		Vector2 held = Host.Find("StoneLift").transform.position;
		Host.Wait(4.5f);
		Assert.Equal(held, (Vector2)Host.Find("StoneLift").transform.position);
		Finger(TouchPhase.Ended, held);
		Host.SetTouches();
		Host.Tap("Coin");
		Host.Tap("BackBtn");
		Host.Tap("smallSculpture");
		Select("CoinInv");
		Host.Tap("Head");
		// The order in which the sculpture's press points finish this level.
		foreach (int s in new[] { 5, 2, 6, 3, 4, 1 }) Host.Tap("StonePressEffect" + s);
		Host.Wait(8);
		Assert.True(Room.Complete(sc));
		Assert.Equal("Scene25", Room.Leave("doorframe"));
	}

	[Fact]
	public void R24_SymbolBoardsGlobe() {
		// Slot j on board 1 needs Symbol(valid1[j] + 1) and on board 2 Symbol(valid2[j] + 1).
		// Board 1 uses Symbol12, 10, 8, 4, 2 and 6, and board 2 uses Symbol7, 5, 3, 1, 9 and 11.
		int[] valid1 = { 11, 9, 7, 3, 1, 5 }, valid2 = { 6, 4, 2, 0, 8, 10 };
		SceneController sc = Room.Enter(25, () => {
			foreach (string n in new[] { "S25Hint1", "SymboGlow", "Globe2", "Globe3Back", "Globe3Front", "SandCover02" }) Room.Add(n);
			GameObject shelf = Room.Add("ShelveZoomed"), box = Room.Add("S25BgForBox"), tiles = Room.Add("PuzzleBg");
			Hot("Stone", -2, -0.4f).AddComponent<StoneScript>();
			Hot("ShelveGlass", 0, 0.3f, shelf).AddComponent<ShelveGlass>();
			Room.Add("ShelveGlass02", 0, 0.3f, false, shelf);
			Hot("Knife", 0.5f, 0.3f, shelf).AddComponent<ShelfKnife>();
			Hot("S25PaperHint1", 1, 1).AddComponent<S25PaperHint1>();
			Hot("SandCover", -0.5f, -1).AddComponent<SandCover>();
			Hot("S25BoxClosed", 0, 0.3f, box).AddComponent<S25BoxClosed>();
			Hot("S25PaperHint2", 0.5f, 0.3f, box).AddComponent<S25PaperHint2>();
			foreach (string n in new[] { "S25BoxOpened1", "S25BoxOpened2" }) Room.Add(n, 0, 0, false, box);
			// Tiles 1-5 form a row at y 0.5 from x -1.5 to 0.5, and tiles 6-9 a row at y -0.2 from
			// x -1.5 to 0.
			for (int i = 0; i < 9; i++) Hot("Puzzle" + (i + 1), -1.5f + i % 5 * 0.5f, i < 5 ? 0.5f : -0.2f, tiles);
			tiles.AddComponent<S25Puzzle2Script>();
			foreach (var (n, z) in new[] { ("S25StoneInv", "S25StoneZoomed"), ("S25KnifeInv", "S25KnifeZoomed"), ("S25PaperHintInv1", null), ("S25PaperHintInv2", "S25PaperHintZoomed2") }) Inv(n, z);
			Hot("smallGlass", -2, 0.2f).AddComponent<smallGlass>();
			Hot("S25BoxSmall", 0, -1).AddComponent<S25BoxSmall>();
			Hot("smallPuzzle3", 0.5f, -1).AddComponent<smallPuzzle3>();
			GameObject board = Room.Add("S25PuzzleBg");
			for (int j = 0; j < 6; j++) {
				// Both boards' symbols start on the same six slots under one parent, so SolveBoard
				// reads positions instead of assuming a layout.
				Hot("Symbol" + (valid1[j] + 1), -1.5f + j * 0.5f, 0, board);
				Hot("Symbol" + (valid2[j] + 1), -1.5f + j * 0.5f, 0, board);
			}
			board.AddComponent<S25PuzzleScript>();
			Hot("smallPuzzle1", -1.5f, -1).AddComponent<smallPuzzle>();
			Hot("smallPuzzle2", -1, -1).AddComponent<smallPuzzle>();
			Room.Add("Globe1", 1, 0.5f).AddComponent<GlobeScript>();
			Hot("S25Key", 1, -1).AddComponent<S25KeyScript>();
			Inv("S25KeyInv", "S25KeyZoomed");
			Door("S25DoorClossed", "S25DoorOpened");
			Host.Find("S25DoorClossed").AddComponent<S25DoorClossed>();
		});
		Host.Tap("Stone");
		Host.Tap("smallGlass");
		Select("S25StoneInv");
		Host.Tap("ShelveGlass");
		Host.Tap("Knife");
		Host.Tap("BackBtn");
		Select("S25KnifeInv");
		Host.Tap("SandCover");
		Host.Wait(2);
		Host.Tap("S25PaperHint1");
		Host.Tap("S25BoxSmall");
		Host.Tap("S25BoxClosed");
		Host.Tap("S25PaperHint2");
		Host.Tap("BackBtn");
		Host.Tap("smallPuzzle3");
		// Tile 1 turns a full round if it starts upright, so the check always runs.
		for (int i = 1; i <= 9; i++) {
			// Counts taps as if each adds 90 degrees. For example, z = 270 gives t = 1 and one
			// tap. At z = 0, t = 4: other tiles get no taps, but tile 1 gets four.
			for (int t = 4 - (int)Math.Round(Host.Find("Puzzle" + i).transform.eulerAngles.z / 90); t % 4 > 0 || i == 1 && t > 0; t--) Host.Tap("Puzzle" + i);
		}
		Host.Wait(4.5f);
		// Solving the tiles hides Puzzle1, and returning to the room adds both paper hints to the
		// bar.
		Assert.False(Host.Find("Puzzle1").activeSelf);
		Host.Tap("BackBtn");
		Host.Wait(2);
		Assert.True(Host.Find("S25PaperHintInv1").activeSelf && Host.Find("S25PaperHintInv2").activeSelf);
		Host.Tap("smallPuzzle1");
		SolveBoard(valid1);
		// On a solved board, trying to swap Symbol12 with Symbol10 must leave Symbol12 where it
		// is.
		Vector3 at = Host.Find("Symbol12").transform.position;
		Host.Tap("Symbol12");
		Host.Tap("Symbol10");
		Assert.Equal(at, Host.Find("Symbol12").transform.position);
		Host.Tap("BackBtn");
		Host.Tap("smallPuzzle2");
		SolveBoard(valid2);
		// Solving board 2 closes the popup, and the key is collected only after the 7.5 s wait.
		Assert.False(sc.isPopupSet());
		Host.Wait(7.5f);
		Host.Tap("S25Key");
		Select("S25KeyInv");
		Host.Tap("S25DoorClossed");
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("S25DoorOpened").activeSelf);
		Assert.Equal("Scene26", Room.Leave("S25DoorOpened"));
	}

	[Fact]
	public void R25_ColourDoor() {
		// A colour's index is the lock slot it must end in, so Orange goes in slot 0 at x -1.5.
		string[] colours = { "Orange", "White", "Blue", "Red", "Green", "Violet" };
		SceneController sc = Room.Enter(26, () => {
			GameObject bg = Room.Add("Bg");
			Hot("Door", 0, 0.3f, bg).AddComponent<S26DoorScript>();
			Room.Add("Door01", -0.3f, 0.3f, false, bg);
			Room.Add("Door02", 0.3f, 0.3f, false, bg);
			GameObject lockBg = Room.Add("S26DoorBg");
			GameObject doorLock = Room.Add("DoorLock", 0, 0, false, lockBg);
			for (int i = 0; i < 6; i++) {
				Hot("S26" + colours[i] + "Icon", -1.5f + i * 0.5f, -1, doorLock);
			}
			doorLock.AddComponent<DoorIconScript>();
			GameObject box = Room.Add("S26BoxBg");
			string[] arrows = { "VioleteArrow", "BlueArrow", "RedArrow", "YellowArrow" };
			for (int i = 0; i < 4; i++) Hot(arrows[i], -1.2f + i * 0.8f, 0.4f, box).AddComponent<SmallArrowScript>();
			foreach (string n in new[] { "BoxClosedZoomed", "BoxOpenedFront", "BoxOpenedBack" }) Room.Add(n, 0, 0, false, box);
			Hot("PrismInBox", 0, -0.5f, box).AddComponent<PrismInBox>();
			box.AddComponent<SmallArrowBoxScript>();
			Inv("PrismInv", "PrismZoomed");
			Hot("BoxClosed", -1.5f, -0.3f).AddComponent<BoxClossedScript>();
			foreach (string n in new[] { "BoxOpened", "WheelZoomed", "FloorZoomed", "PrismOnPiller", "RayFronRoof", "WhiteRay", "YellowRay", "BlueRay", "RedRay", "GreenRay", "VioleteRay" }) Room.Add(n);
			Hot("Glow", 0.8f, 0.6f).AddComponent<GlowScript>();
			Hot("PillerTop", 0.8f, -0.5f).AddComponent<PillerTopScript>();
			Hot("smallWheel", -1.5f, 0.5f).AddComponent<smallWheelScript>();
		});
		Host.Tap("BoxClosed");
		// Each drag runs from 0.15 right of the arrow's centre to 0.15 out along the angle. For
		// example, 135 degrees ends at an offset of about (-0.106, 0.106). RedArrow is not turned.
		foreach (var (arrow, angle) in new[] { ("VioleteArrow", 135), ("BlueArrow", 316), ("YellowArrow", 181) }) {
			Vector2 at = Host.Find(arrow).transform.position;
			Room.Drag(at + Vector2.right * 0.15f, at + new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * 0.15f);
		}
		Host.Tap("PrismInBox");
		Host.Tap("BackBtn");
		Select("PrismInv");
		// With the prism selected, it is dragged from the pillar top to just above it at (0.8,
		// -0.39). The glow tap then opens the floor view.
		Room.Drag(Host.Find("PillerTop").transform.position, new Vector2(0.8f, -0.39f));
		Host.Tap("Glow");
		Assert.True(Host.Find("FloorZoomed").activeSelf);
		Host.Tap("BackBtn");
		Host.Tap("Door");
		// Tapping the door before the lock is solved opens its popup.
		Assert.True(sc.isPopupSet());
		for (int i = 0; i < 6; i++) {
			Vector2 slot = new Vector2(-1.5f + i * 0.5f, -1);
			string now = Physics2D.OverlapPoint(slot).name;
			// Slot 0 cycles a full round if it starts right, so the check always runs.
			int taps = (i - Array.FindIndex(colours, c => now.Contains(c)) + 6) % 6 + (i == 0 && now.Contains(colours[0]) ? 6 : 0);
			for (int t = 0; t < taps; t++) Host.Tap(slot);
		}
		Host.Wait(2.5f);
		Assert.True(Room.Complete(sc));
		Host.Tap("Door");
		// Once solved, a door tap no longer opens the popup. After 5 s, Door01 has slid from x
		// -0.3 to 0 within two decimal places.
		Assert.False(sc.isPopupSet());
		Host.Wait(5);
		Assert.Equal(0f, Host.Find("Door01").transform.position.x, 2);
		Assert.Equal("Scene27", Room.Leave("Door"));
	}
}
