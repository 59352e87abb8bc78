/*
 * Plays rooms 11 to 15 from start to finish. Each test builds the room's objects inside
 * Room.Enter's setup, attaches the room's scripts and plays the solution by taps, drags and waits.
 * It then checks Room.Complete and that leaving by the door gives the next scene's name. Hit makes
 * a tappable object with a 0.4 by 0.4 box, Inv adds an inventory item at (2.1, 0), and Door puts
 * LoadNextLevelScript on a door under its own new DoorHolder. Turn drives the rotation puzzle with
 * a circular drag.
 */
using UnityEngine;
using Xunit;

public class Rooms11To15 {
	static void DragTo(GameObject obj, Vector2 to) {
		// The drag starts at the object's world position at the time of the call, so it must come
		// after setup has placed the object.
		Room.Drag(obj.transform.position, to);
	}

	static GameObject Hit(string name, float x, float y, GameObject parent = null) {
		GameObject go = Room.Add(name, x, y, true, parent);
		// Every Hit object gets the same 0.4 by 0.4 box, centred on it.
		go.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		return go;
	}

	static GameObject Inv(string name) {
		GameObject go = Hit(name, 2.1f, 0);
		go.AddComponent<InventorySelectScript>();
		return go;
	}

	// Turns a triangle about its centre from 0 to deg (+10, as a release floors to 45), by a drag around it.
	static void Turn(GameObject obj, float deg) {
		// For deg 90 the press is at angle 0, and the loop runs a = 30, 60, 90, 120, dragging to
		// 30, 60, 90 and min(120, 100) = 100 degrees on a circle of radius 0.15. For deg 0 the
		// single pass, a = 30, drags only to 10 degrees.
		Vector2 p = obj.transform.position;
		Host.Press(p + new Vector2(0.15f, 0));
		Host.Step();
		for (float a = 30; a < deg + 40; a += 30) {
			float r = Mathf.Min(a, deg + 10) * Mathf.Deg2Rad;
			Host.Drag(p + new Vector2(Mathf.Cos(r), Mathf.Sin(r)) * 0.15f);
			Host.Step();
		}
		Host.Release();
		Host.Step();
	}

	static GameObject Door(string name, float x, float y) {
		GameObject door = Hit(name, x, y, new GameObject("DoorHolder"));
		door.AddComponent<LoadNextLevelScript>();
		return door;
	}

	[Fact]
	public void R11_StarStack() {
		GameObject[] stars = new GameObject[8];
		SceneController sc = Room.Enter(11, () => {
			Door("OpenedDoor", 1.5f, 0.5f);
			Hit("smallStar", 1.5f, -1f).AddComponent<S11SmallStar>();
			GameObject bg = Room.Add("StarBg");
			bg.AddComponent<S11StarScript>();
			for (int i = 0; i < 8; i++) {
				stars[i] = Hit("star" + (i + 1), -1.4f + i * 0.3f, -0.58f, bg);
				stars[i].AddComponent<StarScript>();
			}
		});
		// Tapping the small star is expected to open the star board.
		Host.Tap("smallStar");
		Assert.True(Host.Find("StarBg").activeSelf);

		Vector3 home = stars[1].transform.position;
		// A drop at (0.6, 0.8) is not accepted, and after 1.2 s the star is back at its start.
		DragTo(stars[1], new Vector2(0.6f, 0.8f));
		Host.Wait(1.2f);
		Assert.Equal(home, stars[1].transform.position);

		// Stars are dropped on (-0.45, 0.33) in the order 2, 3, 4, 1, then 5 to 8. 2.5 s later the
		// room is complete, the board is closed and the door is open.
		foreach (int i in new[] { 2, 3, 4, 1, 5, 6, 7, 8 }) {
			DragTo(stars[i - 1], new Vector2(-0.45f, 0.33f));
		}
		Host.Wait(2.5f);
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("OpenedDoor").activeSelf);
		Assert.False(Host.Find("StarBg").activeSelf);
		Assert.Equal("Scene12", Room.Leave("OpenedDoor"));
	}

	[Fact]
	public void R12_HiddenObjects() {
		string[] items = { "bird", "magnet", "BowAndArrow", "Lizard", "Frog", "key", "Bell", "Chain", "Tusk", "knife", "Snake", "Skull" };
		string[] texts = { "TextBird", "TextMagnet", "TextBowAndArrow", "TextLizard", "TextFrog", "textkey", "TextBell", "TextChain", "TextTusk", "Textknife", "TextSnake", "TextSkull" };
		SceneController sc = Room.Enter(12, () => {
			Room.Add("Bg").AddComponent<HiddenObjectsScript>();
			for (int i = 0; i < 12; i++) {
				// Items lie in a 4 by 3 grid, with x at -1.5, -0.7, 0.1, 0.9 and y at 0.6, -0.1,
				// -0.8. Item 5, key, is the only one whose text and zoom names, textkey and
				// KeyZoomed, don't follow the pattern.
				Hit(items[i], -1.5f + i % 4 * 0.8f, 0.6f - i / 4 * 0.7f);
				Room.Add(texts[i]);
				Room.Add(i == 5 ? "KeyZoomed" : items[i] + "Zoomed");
			}
			Room.Add("DoorSymbolZoomed");
			Inv("DoorSymbolInv");
			GameObject glass = Room.Add("GlassbreakPanel");
			Room.Add("Glassbreak", 0, 0, false, glass);
			Room.Add("GlassbreakBg", 0, 0, false, glass);
			Hit("DoorClossedBg", 1.2f, -1.3f).AddComponent<DoorClossedBg>();
			// The opened door shares the closed door's x and y but sits at z -1.
			Door("MainDoorOpened", 1.2f, -1.3f).transform.position = new Vector3(1.2f, -1.3f, -1);
			GameObject popup = Room.Add("DoorBg");
			Hit("DoorClosed", 0, 0, popup).AddComponent<DoorScript>();
			Room.Add("DoorOpened", 0, 0, false, popup);
			Room.Add("DoorSymbol", 0, 0, false, popup);
		});
		// This point is tapped by position, not by name, and is expected to open the glass-break
		// panel.
		Host.Tap(new Vector2(0.4f, -1.3f));
		Assert.True(Host.Find("GlassbreakPanel").activeSelf);
		Host.Tap("bird");
		// While the panel is up, tapping the bird does not take it; after a 2.2 s wait, each item
		// tap hides that item.
		Assert.True(Host.Find("bird").activeSelf);
		Host.Wait(2.2f);
		foreach (string item in items) {
			Host.Tap(item);
			Assert.False(Host.Find(item).activeSelf);
		}
		Host.Wait(4);
		// Four seconds after the last item, the panel has closed.
		Assert.False(Host.Find("GlassbreakPanel").activeSelf);
		Host.Tap("DoorClossedBg");
		// The door symbol from the inventory is used on DoorClosed in the DoorBg popup; 5 s later
		// the room is complete.
		Host.Tap("DoorSymbolInv");
		Host.Tap("DoorClosed");
		Host.Wait(5);
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("MainDoorOpened").activeSelf);
		Host.Tap("BackBtn");
		Assert.Equal("Scene13", Room.Leave("MainDoorOpened"));
	}

	[Fact]
	public void R13_SymbolBoxWindowFrogMirrors() {
		SceneController sc = Room.Enter(13, () => {
			Hit("smallBox", -0.5f, 0.6f).AddComponent<smallBoxScript>();
			GameObject box = Room.Add("BGForBox");
			box.AddComponent<BoxPatternScript>();
			for (int k = 1; k <= 4; k++) {
				Hit("Symbol" + k, 0.9f - (k - 1) * 0.6f, 0, box);
			}
			Room.Add("SymbolGlow", 0, 0, false, box);
			Room.Add("BoxOpened1", 0, 0, false, box);
			Hit("S13Key", -0.6f, -0.7f, box).AddComponent<S13KeyScript>();
			Hit("FrogEyeInBox", 0.6f, -0.7f, box).AddComponent<FrogEyeScript>();
			Room.Add("S13KeyZoomed");
			Room.Add("FrogEyeZoomed");
			Inv("S13KeyToInv");
			Inv("FrogEyeToInv");
			Hit("smallWindow", 0.2f, 0.6f).AddComponent<SmallWindowScript>();
			GameObject window = Room.Add("WindowClosed");
			Hit("BigWindowArea", 0, 0, window).AddComponent<BigWindowArea>();
			Room.Add("WindowOpened", 0, 0, false, window);
			foreach (string n in new[] { "LightRay01", "RayFromGlassToMirror", "RayFromMirrorToFrog", "FrogGlow", "RayFromFrogToWallmirror", "RayFromWallmirrorToSecretway", "Arrow" }) {
				Room.Add(n);
			}
			Hit("Frog", 1.2f, -0.3f).AddComponent<SmallFrogScript>();
			Hit("SecretWayGlow", -1.5f, 0.5f).AddComponent<SecretWayGlow>();
			Door("SecreteWayOpened", -1.5f, 0.5f).transform.position = new Vector3(-1.5f, 0.5f, -1);
			GameObject mirrors = new GameObject("TableMirrorGroup");
			mirrors.AddComponent<TableMirrorsScript>();
			for (int i = 1; i <= 9; i++) {
				Hit("TableMirror" + i, -1.5f + i * 0.3f, -1.3f, mirrors);
			}
		});
		Host.Tap("smallBox");
		// Symbol k sits at x = 0.9 - 0.6(k - 1), so at the start slot 0 (x -0.9) holds Symbol4 and
		// slot 1 (x -0.3) holds Symbol3.
		Vector2[] slot = { new Vector2(-0.9f, 0), new Vector2(-0.3f, 0), new Vector2(0.3f, 0), new Vector2(0.9f, 0) };
		Host.Tap(slot[0]);
		Host.Tap(slot[1]);
		// After slots 0 and 1 are tapped, Symbol3 is expected still at -0.3.
		Assert.Equal(-0.3f, Host.Find("Symbol3").transform.position.x, 3);
		// These eleven slot taps finish the pattern and open the box.
		foreach (int i in new[] { 2, 1, 2, 0, 2, 1, 3, 1, 2, 0, 2 }) {
			Host.Tap(slot[i]);
		}
		Assert.True(Host.Find("BoxOpened1").activeSelf);
		Host.Tap("S13Key");
		Host.Tap("FrogEyeInBox");
		Host.Wait(3);
		Host.Tap("BackBtn");
		Host.Tap("smallWindow");
		Host.Tap("S13KeyToInv");
		Host.Tap("BigWindowArea");
		Assert.True(Host.Find("WindowOpened").activeSelf);
		Host.Tap("BackBtn");
		Host.Tap("FrogEyeToInv");
		// Four frog taps, then the mirrors 5 up to 9 and back down to 3, leave the room
		// incomplete; one more frog tap completes it.
		for (int i = 0; i < 4; i++) {
			Host.Tap("Frog");
		}
		foreach (int i in new[] { 5, 6, 7, 8, 9, 8, 7, 6, 5, 4, 3 }) {
			Host.Tap("TableMirror" + i);
		}
		Assert.False(Room.Complete(sc));
		Host.Tap("Frog");
		Assert.True(Room.Complete(sc));
		Host.Tap("SecretWayGlow");
		Assert.True(Host.Find("SecreteWayOpened").activeSelf);
		Assert.Equal("Scene14", Room.Leave("SecreteWayOpened"));
	}

	[Fact]
	public void R14_MonkeyStatues() {
		string[] colours = { "blue", "green", "red", "violet", "yellow" }, buttons = { "bluebutton0", "GreenButton0", "redbutton0", "violetbutton0", "yellowbutton0" };
		SceneController sc = Room.Enter(14, () => {
			Room.Add("MonkeyLevelManager").AddComponent<MonkeyLevelManager>();
			Room.Add("bg");
			Room.Add("pyrumidonbox");
			// The tattoo shares the first monkey's x and y but sits at z -1.
			Hit("monkeytattoo011", -1.6f, 0.8f).transform.position = new Vector3(-1.6f, 0.8f, -1);
			Room.Add("monkeytattooBoxNextPos", -1, 0.8f);
			Hit("monkeyInScene1", -1.6f, 0.8f).AddComponent<Monkey01>();
			Hit("monkeyInScene2", -0.4f, 0.8f).AddComponent<Monkey02>();
			Hit("monkeyInScene3", 0.2f, 0.8f).AddComponent<Monkey03>();
			for (int i = 1; i <= 3; i++) {
				Room.Add("monkeyZoomedInScene" + i);
				Inv("MonkeyInv" + i);
			}
			Hit("box02", 0.8f, 0.8f).AddComponent<PopUpBallPuzzel>();
			Hit("DoorClosed", 1.4f, 0.8f).AddComponent<PopUpMonkeyDoorClosed>();
			Hit("dooropened", 1.4f, 0.8f, new GameObject("DoorHolder")).AddComponent<S15DoorScript>();

			GameObject popup = Room.Add("BG02");
			ArrangeBall puzzle = popup.AddComponent<ArrangeBall>();
			Room.Add("Stuck", 0, 0, false, popup);
			Hit("00002", -1.8f, -1.2f, popup);
			PathIndicator indicator = Room.Add("PathIndicator", 0, 0, false, popup).AddComponent<PathIndicator>();
			// One marker per colour, filled in colour order by the loop below.
			indicator.m_marker = new GameObject[5];
			Transform shared = Room.Add("WaypointShared", -0.6f, -0.4f, false, popup).transform;
			shared.gameObject.AddComponent<WavePoint>();
			Transform[][] paths = new Transform[5][];
			for (int c = 0; c < 5; c++) {
				string colour = colours[c];
				Room.Add(colour + "gem", 0, 0, false, popup);
				indicator.m_marker[c] = Room.Add(colour + "marker", 0, 0, false, popup);
				// Only each colour's button ending in 2 is tappable; the one ending in 1 is added
				// inactive at the same place.
				Hit(buttons[c] + 2, -1.2f + c * 0.6f, -1.2f, popup);
				Room.Add(buttons[c] + 1, -1.2f + c * 0.6f, -1.2f, false, popup);
				paths[c] = new Transform[3];
				for (int w = 0; w < 3; w++) { // blue and green pass the shared waypoint, where red's path ends
					paths[c][w] = (c < 2 && w == 1) || (c == 2 && w == 2) ? shared : Room.Add(colour + "point" + w, -1.2f + c * 0.6f, -0.8f + w * 0.4f, false, popup).transform;
					paths[c][w].gameObject.AddComponent<WavePoint>();
				}
			}
			puzzle.m_bluePath = paths[0];
			puzzle.m_greenPath = paths[1];
			puzzle.m_redPath = paths[2];
			puzzle.m_voiletPath = paths[3];
			puzzle.m_yellowPath = paths[4];
			puzzle.m_pathIndicator = indicator;

			GameObject door = Room.Add("DoorZoomed");
			Hit("MonkeyDoor", 0, -0.5f, door).AddComponent<MonkeyLevelDoorManager>();
			Room.Add("DoorZoomedOpened", 0, 0, false, door);
			for (int i = 1; i <= 3; i++) {
				Room.Add("MonkeyToDoor" + i, 0, 0, false, door);
			}
		});
		Host.Tap("monkeytattoo011");
		Host.Wait(0.5f);
		Host.Tap("monkeyInScene1");
		Host.Tap("monkeyInScene3");
		Host.Wait(4.5f);
		Host.Tap("box02");
		Assert.True(Host.Find("BG02").activeSelf);
		Host.Tap("bluebutton02");
		Host.Wait(0.5f);
		Host.Tap("GreenButton02");
		Host.Wait(0.5f);
		// Blue and then green both pass the shared waypoint, so the board shows Stuck and the
		// green gem stays on its first point.
		Assert.True(Host.Find("Stuck").activeSelf);
		Assert.Equal(Host.Find("greenpoint0").transform.position, Host.Find("greengem").transform.position);
		// This button order solves the board: it closes, and the red gem ends on the shared
		// waypoint, the last point of red's path.
		foreach (int c in new[] { 2, 2, 0, 1, 1, 2, 3, 3, 4, 4 }) {
			Host.Tap(buttons[c] + 2);
			Host.Wait(0.5f);
		}
		Assert.False(Host.Find("BG02").activeSelf);
		Assert.Equal(Host.Find("WaypointShared").transform.position, Host.Find("redgem").transform.position);
		Host.Tap("monkeyInScene2");
		Host.Wait(4.5f);
		Host.Tap("box02");
		// Once the board is solved, box02 no longer opens it.
		Assert.False(Host.Find("BG02").activeSelf);
		Host.Tap("DoorClosed");
		// Each monkey is taken from the inventory and put on the door in turn; with all three the
		// room is complete.
		for (int i = 1; i <= 3; i++) {
			Host.Tap("MonkeyInv" + i);
			Host.Tap("MonkeyDoor");
		}
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("DoorZoomedOpened").activeSelf);
		Assert.Equal("Scene15", Room.Leave("dooropened"));
	}

	[Fact]
	public void R15_HeadsTrianglesTwoKeys() {
		// One angle per triangle, in order from Traingle1 to Traingle12; Turn drags 10 degrees
		// past each one.
		int[] angles = { 45, 270, 315, 90, 270, 315, 135, 0, 135, 45, 135, 90 };
		SceneController sc = Room.Enter(15, () => {
			Hit("Box1", -1.5f, -1.2f).AddComponent<S16Box1Script>();
			Hit("Box2", -0.9f, -1.2f).AddComponent<S16Box2Script>();
			Hit("ScrollSmall", -0.3f, -1.2f).AddComponent<ScrollDisplay>();
			Hit("S16DoorClosed", 0.3f, -1.2f).AddComponent<S16DoorClosed>();
			Door("OpenedDoor", 0.3f, -1.2f).transform.position = new Vector3(0.3f, -1.2f, -1);
			foreach (string n in new[] { "GreenKey", "RedKey", "Scroll" }) {
				Room.Add(n + "Big");
				Inv(n + "Inventory");
			}
			Room.Add("Scroll");
			GameObject heads = Room.Add("BoxBg", 0, 1); // off the origin: the heads' world heights come back rounded
			heads.AddComponent<S16BoxPuzzleScript>();
			for (int i = 1; i <= 4; i++) {
				Hit("Monster" + i, -1.8f + i * 0.6f, 0.6f, heads);
			}
			Hit("RedBoxTopOpen", 0, -0.4f, heads);
			Room.Add("RedBoxTopClose", 0, -0.4f, false, heads);
			Hit("GreenKeySmall", 0.8f, -0.4f, heads).AddComponent<GreenKeySmallScritp>();
			GameObject triangles = Room.Add("BoxBg1");
			triangles.AddComponent<S16Puzzle2Script>();
			for (int i = 0; i < 12; i++) {
				// The triangles form a 4 by 3 grid, with x at -1.5, -0.8, -0.1, 0.6 and y at 0.8,
				// 0.2, -0.4.
				Hit("Traingle" + (i + 1), -1.5f + i % 4 * 0.7f, 0.8f - i / 4 * 0.6f, triangles).AddComponent<TraingleScript>();
			}
			Room.Add("GreenBoxTopClose", 0, 0, false, triangles);
			Room.Add("GreenBoxTopOpen", 0, 0, false, triangles);
			Hit("RedKeySmall", 1.5f, -0.4f, triangles).AddComponent<RedKeySmall>();
			GameObject door = Room.Add("DoorCloseup");
			Hit("DoorArea", 0, 0, door).AddComponent<DoorAreaScript>();
			Room.Add("GreenKeyInside", 0, 0, false, door);
			Room.Add("RedKeyInside", 0, 0, false, door);
		});
		Host.Tap("ScrollSmall");
		Host.Wait(2.5f);
		Host.Tap("Box1");
		Host.Tap("RedBoxTopOpen");
		Assert.False(Host.Find("RedBoxTopClose").activeSelf);
		// After the heads are tapped in the order 3, 1, 4, 2, RedBoxTopOpen is tapped again before
		// GreenKeySmall can be taken.
		foreach (int i in new[] { 3, 1, 4, 2 }) {
			Host.Tap("Monster" + i);
		}
		Host.Tap("RedBoxTopOpen");
		Host.Tap("GreenKeySmall");
		Host.Wait(2.5f);
		Host.Tap("BackBtn");
		Host.Tap("Box2");
		for (int i = 0; i < 12; i++) {
			Turn(Host.Find("Traingle" + (i + 1)), angles[i]);
		}
		Assert.True(Host.Find("GreenBoxTopOpen").activeSelf);
		// Solving the triangles opens the green box but adds no ScrollInventory.
		Assert.Null(Host.Find("ScrollInventory"));
		Host.Tap("RedKeySmall");
		Host.Wait(2.5f);
		Host.Tap("BackBtn");
		Host.Tap("S16DoorClosed");
		// Both keys go from the inventory onto DoorArea, green then red. This completes the room,
		// and 2.5 s later the close-up has closed.
		Host.Tap("GreenKeyInventory");
		Host.Tap("DoorArea");
		Host.Tap("RedKeyInventory");
		Host.Tap("DoorArea");
		Assert.True(Room.Complete(sc));
		Host.Wait(2.5f);
		Assert.False(Host.Find("DoorCloseup").activeSelf);
		Assert.Equal("Scene16", Room.Leave("OpenedDoor"));
	}
}
