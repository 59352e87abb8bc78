/*
 * Plays rooms 16 to 20 from start to finish as xUnit facts. Each fact builds its room's objects
 * inside the callback given to Room.Enter and attaches the room's scripts. It then drives the room
 * with Host taps, drags and waits until Room.Complete holds and Room.Leave returns the next
 * scene's name. C and S wrap Room.Add, and Items, Pick, Use and Drag make inventory steps short.
 * Steps must run in the written order, because each one uses an item or opening that an earlier
 * step produced.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Rooms16To20 {
	// A tapped object with a small collider, so close neighbours stay apart.
	static GameObject C(string name, float x, float y, GameObject parent = null, float size = 0.5f) {
		// Passing true gives an object whose BoxCollider2D is then resized. With the default 0.5,
		// neighbours 0.5 apart only touch at their edges, so a tap at one centre lies inside just
		// that one box.
		GameObject go = Room.Add(name, x, y, true, parent);
		go.GetComponent<BoxCollider2D>().size = new Vector2(size, size);
		return go;
	}

	static GameObject S(string name, GameObject parent = null) {
		// Same call as C but with false, at the origin, and no collider sizing. S is used for zoom
		// views, glows and pieces that only the room's scripts show or hide.
		return Room.Add(name, 0, 0, false, parent);
	}

	// Items sit in the bar's column and are selected by a tap.
	static void Items(params string[] names) {
		foreach (string n in names) {
			// Every item sits at the same point, x 2.08, so items are always selected by name and
			// never by position.
			C(n, 2.08f, 0).AddComponent<InventorySelectScript>();
		}
	}

	static void Pick(string name) {
		Host.Tap(name);
		// The four-unit wait lets whatever the tap started finish before the caller's next step
		// runs.
		Host.Wait(4);
	}

	static void Use(string item, string target) {
		// Use adds no wait, so a caller whose next check depends on timing waits for itself, as
		// the grill and ring steps do.
		Host.Tap(item);
		Host.Tap(target);
	}

	static void Drag(string name, Vector2 to) {
		// The start is looked up at call time, so a second drag of the same object begins where
		// the first one left it.
		Room.Drag(Host.Find(name).transform.position, to);
	}

	[Fact]
	public void R16_GlobeGrillGateClock() {
		SceneController scene = Room.Enter(16, () => {
			C("smallClockArea", 0, -1.2f).AddComponent<smallClockArea>();
			C("Globe", -1.5f, -0.5f).AddComponent<GlobeToLiftScript>();
			C("keyInbreakedGlobe", -1.5f, -1.2f).AddComponent<keyInbreakedGlobe>();
			C("WoodenPlankArea", -1, -1.2f).AddComponent<WoodenPlankArea>();
			C("GrillPlankArea", -0.5f, -1.2f).AddComponent<GrillPlankArea>();
			C("S17GrilDoor", 0.5f, 0.3f).AddComponent<GrillDoorScript>();
			C("smallSculptureArea", 0.5f, -1.2f).AddComponent<smallSculptureArea>();
			C("S17BoxClosed", 1, -1.2f).AddComponent<S17BoxClosed>();
			C("S17CkeyInBox", 1.5f, -1.2f).AddComponent<S17CkeyInBox>();
			foreach (string n in new[] { "Globebreaked", "S17KeyZoomed", "WoodenplankLocked", "WoodenplankOpened", "Plank", "WoodenPlankZoomed",
				"WoodenPlankZoomed1", "WoodenPlankZoomed2", "HoldingStick", "HoldingStick1", "BreakingStick1", "BrokenStick", "Arrow",
				"GreenStoneZoomed", "S17BoxOpened", "GreenStoneOnBox", "S17CKeyZoomed", "S17SecretWayDoor", "SecretGlow" }) S(n);
			Items("S17KeyInv", "WoodenPlankInv", "WoodenPlank1Inv", "WoodenPlank2Inv", "GreenStoneInv", "S17CKeyInv");
			GameObject sculptures = S("S17bgForSculpture");
			sculptures.AddComponent<S17SculptureScript>();
			// Ten sculptures are laid out five per row, 0.5 apart, with rows 0.6 apart. For i = 7,
			// x = -1 + 2 * 0.5 = 0 and y = (-7 / 5) * 0.6 = -0.6.
			for (int i = 0; i < 10; i++) {
				C("S17Sculpture" + (i + 1), -1 + i % 5 * 0.5f, -i / 5 * 0.6f, sculptures);
			}
			S("SculptureGlow", sculptures);
			C("GreenStone", 1.5f, 0, sculptures).AddComponent<GreenStone>();
			GameObject clock = S("S17ClockZoomed");
			clock.AddComponent<S17ClockScript>();
			C("ClockLock", -1, 0, clock).AddComponent<clockLockScript>();
			S("S17ClockDooropened", clock);
			S("S17ClockDoor", clock);
			C("S17ClockNeedle1", 0, 0, clock).AddComponent<ClockNeedleScript>();
			C("S17ClockNeedle2", 1, 0, clock).AddComponent<ClockNeedleScript>();
			// DoorBg hangs under S17DoorWay and starts inactive, so the later assert that it is
			// active shows the room switched it on.
			GameObject door = C("DoorBg", 0, 0.6f, S("S17DoorWay"));
			door.AddComponent<S17Door>();
			door.SetActive(false);
		});
		// The two asserts bound the lift that breaks the globe: a drag to y 0.5 leaves it whole,
		// and one to y 0.6 shows Globebreaked.
		Drag("Globe", new Vector2(-1.5f, 0.5f));
		Host.Wait(2.5f);
		Assert.True(Host.Find("Globe").activeSelf);
		Drag("Globe", new Vector2(-1.5f, 0.6f));
		Host.Wait(2.5f);
		Assert.True(Host.Find("Globebreaked").activeSelf);
		Pick("keyInbreakedGlobe");
		Use("S17KeyInv", "WoodenPlankArea");
		// Three picks, one for each of the three plank items used at the grill below.
		Pick("WoodenPlankArea");
		Pick("WoodenPlankArea");
		Pick("WoodenPlankArea");

		Drag("S17GrilDoor", new Vector2(0.5f, 1.5f));
		Use("WoodenPlankInv", "GrillPlankArea");
		Use("WoodenPlank1Inv", "GrillPlankArea");
		Use("WoodenPlank2Inv", "GrillPlankArea");
		// Checked before any wait, the last plank item is still active. The nine-unit wait then
		// lets the grill sequence run before smallClockArea is checked.
		Assert.True(Host.Find("WoodenPlank2Inv").activeSelf);
		Host.Wait(9);
		Assert.True(Host.Find("smallClockArea").activeSelf);

		Host.Tap("smallSculptureArea");
		// One frame lets the sculpture view come up before any positions are read.
		Host.Step();
		// The slots repeat the build formula, so slot k is where S17Sculpture(k+1) was first
		// placed. For example, slot 6 is (-1 + 1 * 0.5, -1 * 0.6) = (-0.5, -0.6).
		Vector3[] slots = Enumerable.Range(0, 10).Select(i => new Vector3(-1 + i % 5 * 0.5f, -i / 5 * 0.6f, 0)).ToArray();
		// Each sculpture that is off its slot is moved back with a tap on it and then a tap on the
		// slot. The loop stops once GreenStone turns active, or after ten sculptures.
		for (int k = 0; k < 10 && !Host.Find("GreenStone").activeSelf; k++) {
			GameObject want = Host.Find("S17Sculpture" + (k + 1));
			// Unity's Vector3 inequality allows tiny float differences, so a sculpture sitting on
			// its slot up to rounding counts as placed.
			if (want.transform.position != slots[k]) {
				Host.Tap(want.transform.position);
				Host.Tap(slots[k]);
			}
		}
		Pick("GreenStone");
		Host.Tap("BackBtn");
		Use("GreenStoneInv", "S17BoxClosed");
		Pick("S17CkeyInBox");

		Host.Tap("smallClockArea");
		Use("S17CKeyInv", "ClockLock");
		// Each target lies 0.5 from its needle's centre at the given angle. For needle 1 at (0, 0)
		// and 127.5 degrees that is about (-0.304, 0.397). For needle 2 at (1, 0) and 175 degrees
		// it is about (0.502, 0.044).
		Drag("S17ClockNeedle1", new Vector2(0.5f * Mathf.Cos(127.5f * Mathf.Deg2Rad), 0.5f * Mathf.Sin(127.5f * Mathf.Deg2Rad)));
		Drag("S17ClockNeedle2", new Vector2(1 + 0.5f * Mathf.Cos(175 * Mathf.Deg2Rad), 0.5f * Mathf.Sin(175 * Mathf.Deg2Rad)));
		Host.Wait(2.5f);
		Assert.True(Room.Complete(scene));
		Assert.True(Host.Find("DoorBg").activeSelf);
		Assert.Equal("Scene17", Room.Leave("DoorBg"));
	}

	[Fact]
	public void R17_KnobBoxEyeBirdBricks() {
		SceneController scene = Room.Enter(17, () => {
			C("GlassBoxOpened", -2, -0.6f).AddComponent<GlassBoxOpenScript>();
			C("GlassBox", -2, -0.6f).AddComponent<GlassBoxScript>();
			C("hammer", -1.5f, -0.6f).AddComponent<hammerScript>();
			C("smallWoodenBox", -1.5f, -1.2f).AddComponent<smallWoodenBox>();
			C("smallEyeBox", -1, -1.2f).AddComponent<smallEyeBoxScript>();
			C("smallBrick", -0.5f, -1.2f).AddComponent<smallBrickScript>();
			C("smallKeyBox", 0, -1.2f).AddComponent<smallKeyBoxScript>();
			C("smallDoor", 0.5f, -1.2f).AddComponent<smallDoorScript>();
			C("Ladder", 1, -1.2f).AddComponent<LadderScript>();
			C("Bird", 1.5f, -1.2f).AddComponent<BirdEyeScript>();
			C("CoinInBird", 1.5f, -0.6f).AddComponent<CoinInBirdScript>();
			foreach (string n in new[] { "HammerZoomed", "DoorOpened", "Woodenrode", "eye", "BirdLip01", "BirdLipOpened", "CoinZoomed",
				"BGForBox", "PuzzleBg", "Candle" }) S(n);
			Items("WoodenrodeInv", "EyeToInv", "CoinInv", "Coin1Inv", "S18keyToInv", "HammerToInv");
			GameObject box = S("WoodenBox");
			box.AddComponent<WoodenBoxScript>();
			// The four knobs share y -0.4, with x at -0.5, 0, 0.5 and 1 for i = 1 to 4.
			for (int i = 1; i <= 4; i++) {
				C("knob" + i, -1 + i * 0.5f, -0.4f, box).AddComponent<knobScript>();
			}
			S("WRodeBoxClosed", box);
			S("WRodeBoxOpened", box);
			S("WoodenrodeZoomed", box);
			C("WoodenrodeInBox", -1, 0.3f, box).AddComponent<WoodenRodScript>();
			GameObject eyeBox = S("EyeBox");
			C("EyeBoxClosed", -0.5f, 0.3f, eyeBox).AddComponent<EyeBox01Script>();
			S("EyeBoxOpened", eyeBox);
			C("EyeZoomed", 0, 0.3f, eyeBox).AddComponent<EyeZoomedScript>();
			GameObject bricks = S("BricksBg");
			bricks.AddComponent<BricksScript>();
			// Five bricks share y 0.3, with x from -1 to 1 in steps of 0.5.
			for (int i = 1; i <= 5; i++) {
				C("Brick" + i, -1.5f + i * 0.5f, 0.3f, bricks).AddComponent<BrickScript>();
			}
			S("BrickSpace", bricks);
			S("CoinZoomed1", bricks);
			C("CoinInBrick", 1.5f, 0.3f, bricks).AddComponent<CoinInBrickScript>();
			GameObject keyBox = S("KeyBox");
			C("KeyBoxClosed", -1, 0.3f, keyBox).AddComponent<KeyBoxClosedScript>();
			foreach (string n in new[] { "KeyBoxOpened", "S18KeyZoomed", "CoinOnBox", "CoinOnBox2" }) S(n, keyBox);
			C("S18Key", -0.5f, 0.3f, keyBox).AddComponent<S18KeyScript>();
			GameObject door = S("BgForDoor");
			C("DoorLock", 0, 0.3f, door).AddComponent<S18DoorLock>();
			C("DoorOpenedZoomed", 0.5f, 0.3f, door).AddComponent<LoadNextLevelScript>();
		});
		Host.Tap("smallWoodenBox");
		// Each knob moves only along y, away from -0.4. These four heights are the ones after
		// which WoodenrodeInBox is picked with no check between.
		Drag("knob1", new Vector2(-0.5f, -0.42f));
		Drag("knob2", new Vector2(0, -0.13f));
		Drag("knob3", new Vector2(0.5f, -0.35f));
		Drag("knob4", new Vector2(1, -0.25f));
		Pick("WoodenrodeInBox");
		Host.Tap("BackBtn");
		Use("WoodenrodeInv", "Ladder");
		Host.Tap("smallEyeBox");
		Host.Tap("EyeBoxClosed");
		Pick("EyeZoomed");
		Host.Tap("BackBtn");
		Use("EyeToInv", "Bird");
		Pick("CoinInBird");

		Host.Tap("smallBrick");
		// First comes a wrong order, with 2 before 1. The asserts show that this order leaves
		// Brick2's renderer off and the coin hidden. The taps 1 to 5 that follow are what free the
		// coin.
		foreach (int i in new[] { 2, 1, 3, 4, 5 }) Host.Tap("Brick" + i);
		Host.Wait(1.2f);
		Assert.False(Host.Find("Brick2").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Host.Find("CoinInBrick").activeSelf);
		foreach (int i in new[] { 1, 2, 3, 4, 5 }) Host.Tap("Brick" + i);
		Host.Wait(1.2f);
		Pick("CoinInBrick");
		Host.Tap("BackBtn");

		Host.Tap("smallKeyBox");
		// Both coins go to the key box: one from the bird and one from the bricks.
		Use("CoinInv", "KeyBoxClosed");
		Use("Coin1Inv", "KeyBoxClosed");
		Pick("S18Key");
		Host.Tap("BackBtn");
		Host.Tap("smallDoor");
		Use("S18keyToInv", "DoorLock");
		Assert.True(Room.Complete(scene));
		Assert.True(Host.Find("DoorOpenedZoomed").activeSelf);
		Assert.Equal("Scene18", Room.Leave("DoorOpenedZoomed"));
	}

	/// <summary>
	/// Part objects are named part plus set number 1 to 3. For i = 8 the name is parts[1] + 2,
	/// which gives Body2.
	/// </summary>
	static readonly string[] parts = { "Head", "Body", "Cloth", "Lefthand", "Righthand", "Leftleg", "Rightleg" };

	/// <summary>
	/// Board cells form an 8-wide grid, with column i % 8 and row i / 8. Rows step down 0.376 from
	/// y 1.058. Even rows start at x -1.506 and odd rows 0.19 further right. For example, Cell(11)
	/// is column 3 of odd row 1, which gives (3 * 0.354 - 1.316, 1.058 - 0.376) = (-0.254, 0.682).
	/// </summary>
	static Vector2 Cell(int i) {
		return new Vector2(i % 8 * 0.354f - (i / 8 % 2 == 0 ? 1.506f : 1.316f), 1.058f - i / 8 * 0.376f);
	}

	[Fact]
	public void R18_CoinBoardSculpturesShield() {
		SceneController scene = Room.Enter(18, () => {
			C("smallSculpture", -1, -1.4f).AddComponent<smallSculpture>();
			C("smallBoard", -0.5f, -1.4f).AddComponent<smallBoard>();
			C("shield", 0, -1.4f).AddComponent<shieldAreaScript>();
			foreach (string n in new[] { "S19Door1", "S19Door2", "S19Sword1", "S19Sword2", "S19SwordZoomed", "S19SwordZoomed1", "Scroll1" }) S(n);
			C("DoorOpened", 0.5f, -1.4f, S("S19DoorWay")).AddComponent<LoadNextLevelScript>();
			Items("S19SwordInv", "S19Sword1Inv");
			GameObject board = S("S19ActivityBg1");
			board.AddComponent<BoardGameScript>();
			// Start cells for coins 1 to 10. The coin collider is 0.3 wide, smaller than the 0.354
			// column step and the 0.376 row step, so neighbouring coins never overlap.
			int[] start = { 11, 19, 20, 26, 27, 28, 34, 35, 36, 37 };
			for (int i = 0; i < 10; i++) {
				C("S19Coin" + (i + 1), Cell(start[i]).x, Cell(start[i]).y, board, 0.3f);
			}
			S("S19CoinGlow", board);
			GameObject sculptures = S("S19ActivityBg2");
			sculptures.AddComponent<SculpturesScript>();
			for (int i = 0; i < 21; i++) {
				string n = parts[i % 7] + (i / 7 + 1);
				C(n, -1.5f + i % 7 * 0.5f, 0.6f - i / 7 * 0.5f, sculptures).AddComponent<SculpturePartScript>();
				// Two glows, for Cloth3 and Righthand3, are spelled GLow. Every other part gets n
				// + "Glow", for example Body2Glow.
				S(n == "Cloth3" || n == "Righthand3" ? n + "GLow" : n + "Glow", sculptures);
			}
		});
		Host.Tap("smallBoard");
		// The first run ends with coin 10 on cell 44, and the assert that follows finds coin 1
		// back on its start cell 11. The second run differs only in sending coin 10 to cell 43.
		foreach ((int coin, int cell) in new[] { (1, 18), (7, 21), (10, 44) }) {
			Host.Tap("S19Coin" + coin);
			Host.Tap(Cell(cell));
		}
		Assert.True(Cell(11) == (Vector2)Host.Find("S19Coin1").transform.position);
		foreach ((int coin, int cell) in new[] { (1, 18), (7, 21), (10, 43) }) {
			Host.Tap("S19Coin" + coin);
			Host.Tap(Cell(cell));
		}
		Host.Wait(4);
		Host.Tap("BackBtn");

		Host.Tap("smallSculpture");
		// Body1 is tapped and then Body2 before the sweep. The sweep accepts any positions this
		// leaves, since it checks every part against its slot.
		Use("Body1", "Body2");
		for (int i = 0; i < 21; i++) {
			// Same formula as the build. For i = 8 the slot is (-1.5 + 0.5, 0.6 - 0.5) = (-1,
			// 0.1).
			Vector2 slot = new Vector2(-1.5f + i % 7 * 0.5f, 0.6f - i / 7 * 0.5f);
			if ((Vector2)Host.Find(parts[i % 7] + (i / 7 + 1)).transform.position != slot) {
				Host.Tap(parts[i % 7] + (i / 7 + 1));
				Host.Tap(slot);
			}
		}
		Host.Wait(4);
		Host.Tap("BackBtn");
		Use("S19SwordInv", "shield");
		Use("S19Sword1Inv", "shield");
		Assert.True(Room.Complete(scene));
		// The room counts as complete before the door shows. DoorOpened is only asserted active
		// after the 4.5-unit wait.
		Host.Wait(4.5f);
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene19", Room.Leave("DoorOpened"));
	}

	[Fact]
	public void R19_CatapultColourCode() {
		// bars[c][a] is bar a of colour column c. It is filled inside the build callback, so the
		// play loop can count active bars after the hint panel opens.
		GameObject[][] bars = new GameObject[6][];
		SceneController scene = Room.Enter(19, () => {
			C("PanelInventory", 2.08f, 0).AddComponent<InventorySelectColorHint>();
			Items("StoneInv", "RopeInv", "Weapon1Inv", "S20keyInv");
			S("CatapultLevel").AddComponent<CatapultLevelmanager>();
			// The pivot hangs under the Catapult object, and StonePosition and CatapultHand hang
			// under the pivot. So a drag of Catapult carries the hand and the stone spot with it.
			GameObject pivot = Room.Add("CatapultHandPivot", 1, -0.3f, false, C("Catapult", 1, -0.8f));
			Room.Add("StonePosition", 1, 0.2f, false, pivot);
			C("CatapultHand", 1, -0.05f, pivot);
			GameObject stone = C("Stone", -1, -0.71f);
			stone.AddComponent<Rigidbody2D>().isKinematic = true;
			stone.AddComponent<Stone>();
			S("CatapultManager").AddComponent<CatapultManager>();
			C("GlassBreaked", -1.8f, 0.7f).AddComponent<GlassBrokenpopUp>();
			C("Rope", -0.5f, -1.2f).AddComponent<RopeSelect>();
			C("Tattoo1", 0, -1.2f).AddComponent<TatooPopUp>();
			C("Bottle", 0.5f, -1.2f).AddComponent<ColorBottlePopUp>();
			C("DoorClosed", -1.5f, -1.2f).AddComponent<DoorClosedTwenty>();
			C("DoorOpend", -1.5f, -1.2f, S("DoorWay")).AddComponent<LoadNextLevelScript>();
			foreach (string n in new[] { "S20Rope", "StoneZoomed", "RopeZoomed", "Tattoo2" }) S(n);
			GameObject box = S("BgForBox");
			box.AddComponent<AxeInBoxManager>();
			C("Scene20Box01", 0, 0.3f, box);
			C("WeaponInBox", 0.5f, 0.3f, box).AddComponent<WeaponSelect>();
			foreach (string n in new[] { "Scene20BoxOpenedFront", "Scene20BoxOpenedBack", "WeaponZoomed" }) S(n, box);
			GameObject tattoo = S("BGForTattoo");
			tattoo.AddComponent<TatooManager>();
			C("TattooZoomed1", 0, 0.3f, tattoo);
			C("ColorPanel", 0.5f, 0.3f, S("TattooZoomed2", tattoo)).AddComponent<ColorHintPannelSelect>();
			S("PanelInventoryGlow", tattoo);
			GameObject panel = S("HintPannel");
			ColorHintPanel hint = panel.AddComponent<ColorHintPanel>();
			hint.m_colorParant = new GameObject[6];
			for (int c = 0; c < 6; c++) {
				hint.m_colorParant[c] = Room.Add("Colour" + c, c * 0.3f, 0, false, panel);
				bars[c] = Enumerable.Range(0, 6).Select(a => Room.Add("Bar" + c + a, c * 0.3f, a * 0.2f, false, hint.m_colorParant[c])).ToArray();
			}
			(hint.m_orangeColor, hint.m_yellowColor, hint.m_blueColor, hint.m_greenColor, hint.m_redColor, hint.m_voiletColor) = (bars[0], bars[1], bars[2], bars[3], bars[4], bars[5]);
			GameObject bottle = S("BottleBg");
			bottle.AddComponent<ColorBottleManager>();
			foreach (string n in new[] { "BottleTop01", "BottleTop02", "KeyToZoom" }) S(n, bottle);
			C("BottleFront", 0, 0.3f, bottle).AddComponent<ColorBottleColorCodePopUp>();
			C("S20keyInBottle", 0.5f, 0.3f, bottle).AddComponent<KeyColorBoxSelect>();
			GameObject code = S("ColorCodeBg");
			code.AddComponent<ColoreCodeManager>();
			S("RedSquare", code);
			for (int i = 0; i < 36; i++) {
				// 36 cells form a 6-by-6 grid 0.35 apart, with row i / 6 and column i % 6. For
				// example, Cell14 is row 2, column 2 at (-0.3, 0.2). The 0.3 collider keeps
				// neighbouring cells apart.
				ColorCodeBox cell = C("Cell" + i, -1 + i % 6 * 0.35f, 0.9f - i / 6 * 0.35f, code, 0.3f).AddComponent<ColorCodeBox>();
				(cell.m_row, cell.m_col) = (i / 6, i % 6);
			}
		});
		// Declared outside the loop because the grid entry after the loop reads the last value
		// drawn.
		int[] heights;
		// The code is drawn at random; the room is played again until its last column has one bar,
		// so that the first tap in that column solves the grid.
		for (int tries = 0; ; tries++) {
			Pick("Stone");
			Pick("Rope");
			// The first shot, a pull straight down by 0.2, must leave the glass whole and the
			// stone at (-1.8, -0.71). The stone is then picked up again from there.
			Use("StoneInv", "Catapult");
			Use("RopeInv", "Catapult");
			// The hand's rest position is read once, so the second pull is offset from the same
			// point even after the catapult moves.
			Vector2 hand = Host.Find("CatapultHand").transform.position;
			Drag("CatapultHand", hand + new Vector2(0, -0.2f));
			Host.Wait(1.5f);
			Assert.False(Host.Find("GlassBreaked").activeSelf);
			Assert.True(new Vector2(-1.8f, -0.71f) == (Vector2)Host.Find("Stone").transform.position);
			Pick("Stone");
			Use("StoneInv", "Catapult");
			Drag("Catapult", new Vector2(0.7f, -0.8f));
			// A pull short of full sends the stone through the glass in flight, before it reaches the wall.
			Drag("CatapultHand", hand + new Vector2(-0.3f, -0.8f));
			Host.Wait(1.5f);
			Assert.True(Host.Find("GlassBreaked").activeSelf);

			Host.Tap("GlassBreaked");
			Host.Tap("Scene20Box01");
			Pick("WeaponInBox");
			Host.Tap("BackBtn");
			Host.Tap("Tattoo1");
			Use("Weapon1Inv", "TattooZoomed1");
			Pick("ColorPanel");
			Host.Tap("BackBtn");
			Host.Tap("PanelInventory");
			// The count of active bars per column, minus one, is read while the panel is open,
			// between the two PanelInventory taps. A column with three active bars gives 2, and a
			// column with one gives 0.
			heights = bars.Select(b => b.Count(bar => bar.activeSelf) - 1).ToArray();
			Host.Tap("PanelInventory");
			// When tries reaches 40 the loop stops after 41 rounds even if no one-bar column was
			// drawn, and the fact goes on with that code.
			if (heights[5] == 0 || tries == 40) {
				break;
			}
			Host.Tap("SettingBtn");
			Host.Tap("Replay");
			Host.Tap("YesBtn");
			Host.Step(3);
			// After the replay, scene is read again from the main camera, so the final
			// Room.Complete checks the controller present at that point.
			scene = Camera.main.GetComponent<SceneController>();
		}
		Host.Tap("Bottle");
		Host.Tap("BottleFront");
		// Colour k is entered in grid column columns[k], so violet, with k = 5, goes in column 3.
		int[] columns = { 2, 4, 0, 5, 1, 3 };
		for (int k = 0; k < 6; k++) {
			for (int a = 0; a <= heights[k]; a++) {
				// Each colour fills heights[k] + 1 cells upward from the bottom row, using index
				// (5 - a) * 6 + column. For orange with height 2 the taps are Cell32, Cell26 and
				// then Cell20.
				Host.Tap("Cell" + ((5 - a) * 6 + columns[k]));
			}
		}
		// A null lookup shows PanelInventory no longer exists once the grid is entered.
		Assert.Null(Host.Find("PanelInventory"));
		Pick("S20keyInBottle");
		Host.Tap("BackBtn");
		Use("S20keyInv", "DoorClosed");
		Assert.True(Room.Complete(scene));
		Assert.True(Host.Find("DoorOpend").activeSelf);
		Assert.Equal("Scene20", Room.Leave("DoorOpend"));
	}

	static void Turn(string name, float degrees) {
		Vector2 at = Host.Find(name).transform.position;
		// The drag ends 0.5 from the object's centre along the given angle. For 135 degrees that
		// is an offset of about (-0.354, 0.354).
		Drag(name, at + 0.5f * new Vector2(Mathf.Cos(degrees * Mathf.Deg2Rad), Mathf.Sin(degrees * Mathf.Deg2Rad)));
	}

	[Fact]
	public void R20_TorchRingDialHeadsInPots() {
		// Index order matters below: heads[2] is Head3rd1Inv and goes into pot3.
		string[] heads = { "Head1st1Inv", "Head2nd1Inv", "Head3rd1Inv", "Head4rth1Inv" };
		SceneController scene = Room.Enter(20, () => {
			Items("fire1Inv", "Ring1stInv", "Ring2ndInv", "S21KeyInv");
			Items(heads);
			C("Ring1", -1, 0.2f).AddComponent<Ring1Script>();
			C("Straws", -1, -1.2f).AddComponent<strawsScript>();
			C("FireZoomed", -1.5f, -1.2f).AddComponent<fireZoomed>();
			C("smallWheelArea", -0.5f, -1.2f).AddComponent<smallWheelArea>();
			C("S21Boxes", 0, -1.2f).AddComponent<S21BoxsInScene>();
			C("smallPotArea", 0.5f, -1.2f).AddComponent<smallPotArea>();
			C("S21DoorArea", 1, -1.2f).AddComponent<S21SmallDoorArea>();
			foreach (string n in new[] { "Fire1", "Fire", "S21DoorOpened", "PotZoomed1", "PotZoomed2", "PotZoomed3", "PotZoomed4" }) S(n);
			GameObject dial = S("S21ActivityBg");
			C("S21Ring2Zoomed", -0.5f, 0.8f, dial).AddComponent<S21Ring2Zoomed>();
			C("S21Ring1Zoomed", -1, 0.8f, dial).AddComponent<S21Ring1Zoomed>();
			for (int i = 1; i <= 4; i++) {
				C("S21Wheel" + i, -1.5f + i * 0.5f, 0.2f, dial).AddComponent<S21WheelScript>();
			}
			dial.AddComponent<S21ActivityScript>();
			GameObject box = S("S21BoxBg");
			C("S21RingArea", -1, 0.8f, box).AddComponent<smallRingArea>();
			foreach (string n in new[] { "S21Box1", "S21Ring22Zoomed", "S21Boxopened", "S21BoxFront" }) S(n, box);
			for (int i = 1; i <= 4; i++) {
				C("S21head" + i, -1.5f + i * 0.5f, 0.2f, box).AddComponent<S21headScript>();
			}
			GameObject pots = S("PotZoomedBg");
			pots.AddComponent<PotZoomScript>();
			for (int i = 1; i <= 4; i++) {
				C("pot" + i, -1.5f + i * 0.5f, 0.2f, pots);
				C("Head" + i + "Zoomed", -1.5f + i * 0.5f, 0.2f, pots);
				S("S21head" + i + "Glow", pots);
			}
			foreach (string n in new[] { "PotClosed2", "BoxOpened", "S21PotBg", "S21KeyZoomed" }) S(n, pots);
			C("S21KeyInScene", 1, 0.8f, pots).AddComponent<S21KeyInScene>();
			C("S21DoorZOpened", 0, 0.2f, S("S21DoorClosed")).AddComponent<S21DoorZOpened>();
		});
		Pick("FireZoomed");
		Use("fire1Inv", "Straws");
		Host.Wait(5.5f);
		Pick("Ring1");

		Host.Tap("S21Boxes");
		Use("Ring1stInv", "S21RingArea");
		// With only the first ring placed, the box shows no heads. Ring1stInv is tapped again and
		// is still used at the wheel next.
		Assert.False(Host.Find("S21head1").activeSelf);
		Host.Tap("Ring1stInv");
		Host.Tap("BackBtn");
		Host.Tap("smallWheelArea");
		Use("Ring1stInv", "S21Ring1Zoomed");
		// Each wheel is turned by a drag to the given angle in degrees, measured from its own
		// centre.
		foreach ((int wheel, float angle) in new[] { (1, 135f), (2, 305f), (3, 305f), (4, 135f) }) Turn("S21Wheel" + wheel, angle);
		Host.Wait(4);
		Host.Tap("BackBtn");

		Host.Tap("S21Boxes");
		Use("Ring2ndInv", "S21RingArea");
		for (int i = 1; i <= 4; i++) Pick("S21head" + i);
		Host.Tap("BackBtn");
		Host.Tap("smallPotArea");
		// Head 3 goes into pot3 and Head3Zoomed is tapped twice. The key stays hidden after that,
		// and also once all four heads are in pots 3, 1, 2 and 4.
		Use(heads[2], "pot3");
		Use("Head3Zoomed", "Head3Zoomed");
		Assert.False(Host.Find("S21KeyInScene").activeSelf);
		foreach ((string head, int pot) in new[] { (heads[1], 1), (heads[0], 2), (heads[3], 4) }) Use(head, "pot" + pot);
		Assert.False(Host.Find("S21KeyInScene").activeSelf);
		// Tapping Head1Zoomed and then Head2Zoomed is the step after which the key is picked.
		Use("Head1Zoomed", "Head2Zoomed");
		Pick("S21KeyInScene");
		Host.Tap("BackBtn");
		Host.Tap("S21DoorArea");
		Use("S21KeyInv", "S21DoorZOpened");
		Assert.True(Room.Complete(scene));
		Assert.True(Host.Find("S21DoorOpened").activeSelf);
		Assert.Equal("Scene21", Room.Leave("S21DoorZOpened"));
	}
}
