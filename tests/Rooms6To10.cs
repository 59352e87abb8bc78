/*
 * Plays rooms six to ten end to end. Each test builds a room's objects in Room.Enter's setup
 * callback, attaches the game's scripts to them, then drives the room with taps, drags and frame
 * steps through Host. It then asserts on the SceneController and on object states. Every test ends
 * the same way: the room's item is taken from the inventory and used on the door, Room.Complete
 * must be true, and leaving through the opened door must name the next scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Rooms6To10 {
	/// <summary>
	/// Adds an active object and shrinks it to 0.3 scale. The position is set again so that a z
	/// other than 0 can be given; the mask parts and the key shell pass -1.
	/// </summary>
	static GameObject Small(string name, float x, float y, GameObject parent = null, float z = 0) {
		GameObject go = Room.Add(name, x, y, true, parent);
		go.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// The open door (tapped to leave), under a room root that its zoom moves.
	static GameObject Door(string closed, float x, float y) {
		// The opened door is made first, under Bg, and carries LoadNextLevelScript. The closed
		// door is a separate object at the same spot, and is returned so the caller can attach
		// that room's door script to it.
		Room.Add("DoorOpened", x, y, true, Room.Add("Bg")).AddComponent<LoadNextLevelScript>();
		return Room.Add(closed, x, y, true);
	}

	/// <summary>
	/// Registers the inventory item through Room.Item and adds its zoomed copy; tests later tap the
	/// inventory name to use the item.
	/// </summary>
	static void Item(string inv, string copy) {
		Room.Item(inv);
		Room.Add(copy);
	}

	/// <summary>
	/// A Step follows each of press, drag and release so that every change is seen in its own
	/// frame. When a slot is given, its trigger is sent before the release, while the part is still
	/// held over it; with no slot the part is just let go where it was dragged.
	/// </summary>
	static void DragTo(GameObject part, Vector2 to, GameObject slot = null) {
		Host.Press(part.transform.position);
		Host.Step();
		Host.Drag(to);
		Host.Step();
		if (slot != null) {
			Host.Trigger(part, slot.GetComponent<Collider2D>());
		}
		Host.Release();
		Host.Step();
	}

	[Fact]
	public void R6_MaskConveyor() {
		SceneController sc = Room.Enter(6, () => {
			Door("DoorClosed", -1, 0).AddComponent<S6DoorClosed>();
			Item("KeyToInv", "KeyZoomed");
			GameObject bg = Room.Add("BGForMask", 0, 0);
			GameObject parts = Room.Add("MaskParts", 0, 0, false, bg);
			parts.AddComponent<MaskPartsMoveScript>();
			// Blanks sit in a row at y 0.6, from x -1.85 for i = 1 to x 1.75 for i = 10. Parts go
			// 0.8 apart from x -1.5 at y -0.8, so Part6 starts at x 2.5 and the later parts start
			// further right.
			for (int i = 1; i <= 10; i++) {
				Small("Part" + i + "Blank", -2.25f + i * 0.4f, 0.6f, bg, -1);
				Small("Part" + i, -1.5f + (i - 1) * 0.8f, -0.8f, parts, -1).AddComponent<MaskPartScript>();
			}
			Small("key", 1, -0.8f, parts, -1).AddComponent<S6KeyScript>();
			Small("SmallMaskArea", 1, 0).AddComponent<SmallMaskAreaScript>();
		});
		Host.Tap("SmallMaskArea");
		Assert.True(sc.isPopupSet());

		GameObject part1 = Host.Find("Part1");
		float home = part1.transform.position.x;
		GameObject wrong = Host.Find("Part2Blank");
		// A part dropped on another part's blank must return to its start x, compared to one
		// decimal place.
		DragTo(part1, wrong.transform.position, wrong);
		Assert.Equal(home, part1.transform.position.x, 1);
		for (int i = 1; i <= 10; i++) {
			GameObject part = Host.Find("Part" + i), slot = Host.Find("Part" + i + "Blank");
			// Frames are stepped until the conveyor has carried this part to x 2 or less, and only
			// then is it dragged.
			while (part.transform.position.x > 2) {
				Host.Step();
			}
			DragTo(part, slot.transform.position, slot);
			// A correct drop must put the part exactly on its blank.
			Assert.Equal(slot.transform.position, part.transform.position);
		}
		GameObject key = Host.Find("key");
		Assert.True(key.activeSelf);
		// A placed piece, dragged off its slot and back (the engine sends the trigger only if it left), stays put and the conveyor runs on.
		GameObject placed = Host.Find("Part1"), blank = Host.Find("Part1Blank");
		Host.Press(blank.transform.position);
		Host.Step();
		Host.Drag(Vector2.zero);
		Host.Step();
		// left records whether the drag really moved the piece off its slot, so that the trigger
		// is sent only when the piece comes back onto it.
		bool left = placed.transform.position != blank.transform.position;
		Host.Drag(blank.transform.position);
		Host.Step();
		if (left) {
			Host.Trigger(placed, blank.GetComponent<Collider2D>());
		}
		Host.Release();
		Host.Step();
		// The key is a child of the conveyor's parts, so two readings one step apart must differ
		// while the conveyor still runs.
		float x = key.transform.position.x;
		Host.Step();
		Assert.NotEqual(x, key.transform.position.x);
		Host.Tap(key.transform.position);
		// After the 3.5 second wait the popup must be closed and KeyToInv must be active.
		Host.Wait(3.5f);
		Assert.False(sc.isPopupSet());
		Assert.True(Host.Find("KeyToInv").activeSelf);

		Host.Tap("KeyToInv");
		Host.Tap("DoorClosed");
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene7", Room.Leave("DoorOpened"));
	}

	/// <summary>
	/// These are the centres of columns 0 to 2 and rows 0 to 2, for example Col[1] = -0.581 + 0.353
	/// = -0.228. Column 3 and row 3 are never pressed.
	/// </summary>
	static readonly float[] Col = { -0.581f, -0.228f, 0.125f }, Row = { 0.407f, 0.036f, -0.335f };

	// A swipe on the tile shown at (row, col); the lock's own wrap spots set the 0.353 x 0.371 tiles.
	static void Swipe(int r, int c, float dx, float dy, float wait = 0.6f) {
		Host.Press(new Vector2(Col[c], Row[r]));
		Host.Step();
		// The drag goes 0.3 along the swipe, less than one tile, and dx and dy only set its
		// direction and sign.
		Host.Drag(new Vector2(Col[c] + dx * 0.3f, Row[r] + dy * 0.3f));
		Host.Step();
		Host.Release();
		Host.Step();
		// The wait, 0.6 by default, comes after the release and before the next swipe starts.
		Host.Wait(wait);
	}

	[Fact]
	public void R7_SlidingTileLock() {
		SceneController sc = Room.Enter(7, () => {
			Door("DoorClosed", -1.8f, -0.8f).AddComponent<S7DoorClosed>();
			Room.Add("LockToDoor");
			Item("LockToInv", "LockZoomed");
			GameObject bg = Room.Add("BgForLock");
			Room.Add("Mask", 0, 0, false, bg);
			GameObject slide = Room.Add("LockSlide", 0, 0, false, bg);
			slide.AddComponent<CubicImagesScript>();
			for (int i = 0; i < 16; i++) {
				// Icons fill the grid row by row: icon i+1 is at column i % 4 and row i / 4. For
				// example, Icon11 (i = 10) sits at row 2, column 2.
				GameObject icon = Room.Add("Icon" + (i + 1), -0.581f + i % 4 * 0.353f, 0.407f - i / 4 * 0.371f, true, slide);
				icon.transform.localScale = new Vector3(0.353f, 0.371f, 1);
				icon.AddComponent<CubicImageScript>();
			}
			Small("LockOnStage", 1.5f, -1).AddComponent<LockOnStageScript>();
		});
		Host.Tap("LockOnStage");
		Assert.True(sc.isPopupSet());

		Vector3 icon11 = Host.Find("Icon11").transform.position;
		// No wait follows the first swipe, so the second one comes at once. That second swipe is
		// pressed on Icon11's tile, and it must leave Icon11 where it was.
		Swipe(0, 0, -1, 0, 0);
		Swipe(2, 2, 0, -1);
		Assert.Equal(icon11, Host.Find("Icon11").transform.position);
		// The remaining swipes must leave the lock solved. The last one waits 7 seconds, after
		// which the popup must be closed and LockOnStage hidden.
		Swipe(0, 0, -1, 0);
		Swipe(0, 1, 0, 1);
		Swipe(2, 0, 1, 0);
		Swipe(0, 0, 0, -1);
		Swipe(0, 2, 0, -1);
		Swipe(0, 0, 1, 0);
		Swipe(0, 0, 0, 1);
		Swipe(0, 0, 0, 1, 7);
		Assert.False(sc.isPopupSet());
		Assert.False(Host.Find("LockOnStage").activeSelf);

		Host.Tap("LockToInv");
		Host.Tap("DoorClosed");
		Host.Wait(1);
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene8", Room.Leave("DoorOpened"));
	}

	[Fact]
	public void R8_BrickWall() {
		SceneController sc = Room.Enter(8, () => {
			Door("DoorClosed", -1.8f, 0.3f).AddComponent<S8DoorClosed>();
			Item("S8KeyInv", "S8KeyZoomed");
			// There are eight bricks, Brick16 to Brick23, in a row 0.4 apart.
			for (int i = 16; i <= 23; i++) {
				Small("Brick" + i, -1.5f + (i - 16) * 0.4f, -0.8f);
			}
			Small("S8Key", 0, 0.5f).AddComponent<S8KeyScript>();
			Room.Add("Wall").AddComponent<MaskBrickScript>();
		});
		// Tapping the door before the key is taken must not complete the room.
		Host.Tap("DoorClosed");
		Assert.False(Room.Complete(sc));
		SpriteRenderer brick16 = Host.Find("Brick16").GetComponent<SpriteRenderer>(), brick23 = Host.Find("Brick23").GetComponent<SpriteRenderer>();
		// The two taps show that one tap can change another brick too. The first tap hides Brick16
		// and keeps Brick23; the second brings Brick16 back and hides Brick23.
		Host.Tap("Brick16");
		Assert.True(!brick16.enabled && brick23.enabled);
		Host.Tap("Brick16");
		Assert.True(brick16.enabled && !brick23.enabled);
		// These four taps continue from the state left above. After them S8Key is taken and, 3
		// seconds later, used from the inventory.
		foreach (int i in new[] { 16, 18, 22, 23 }) {
			Host.Tap("Brick" + i);
		}
		Host.Tap("S8Key");
		Host.Wait(3);
		Host.Tap("S8KeyInv");
		Host.Tap("DoorClosed");
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene9", Room.Leave("DoorOpened"));
	}

	[Fact]
	public void R9_TwoShuffledFrames() {
		// slot holds each part's home spot. It is filled inside the setup callback so the test can
		// compare against it after setup.
		Vector2[] slot = new Vector2[18];
		SceneController sc = Room.Enter(9, () => {
			Room.Add("FramePath", 0, -1.2f, true, Room.Add("Bg")).AddComponent<LoadNextLevelScript>();
			Room.Add("Glass");
			Room.Add("GlassBroken");
			Room.Add("Glow");
			for (int i = 0; i < 18; i++) {
				// Two 3 by 3 frames sit side by side: i / 9 picks the frame (x offset 2.2), i % 3
				// the column and i % 9 / 3 the row. For example, i = 13 is Frame2part5 at (-1.6 +
				// 2.2 + 0.4, 0.6 - 0.4) = (1.0, 0.2).
				slot[i] = new Vector2(-1.6f + i / 9 * 2.2f + i % 3 * 0.4f, 0.6f - i % 9 / 3 * 0.4f);
				Small("Frame" + (i / 9 + 1) + "part" + (i % 9 + 1), slot[i].x, slot[i].y).AddComponent<FramePartScript>();
			}
			Room.Add("frames").AddComponent<FramePartsScript>();
		});
		GameObject part = Host.Find("Frame1part1");
		Vector3 at = part.transform.position;
		// A first tap shows Glow and a second tap hides it, and the part must not move.
		Host.Tap("Frame1part1");
		Assert.True(Host.Find("Glow").activeSelf);
		Host.Tap("Frame1part1");
		Assert.False(Host.Find("Glow").activeSelf);
		Assert.Equal(at, part.transform.position);

		// For each part not at its home spot, the test taps that spot and then the part. Slots are
		// handled in order, so the earlier ones are already settled when a later one is handled.
		for (int i = 0; i < 18; i++) {
			string name = "Frame" + (i / 9 + 1) + "part" + (i % 9 + 1);
			if ((Vector2)Host.Find(name).transform.position != slot[i]) {
				Host.Tap(slot[i]);
				Host.Tap(name);
			}
		}
		// With all parts home, GlassBroken must show. After 7.5 seconds the room must be complete
		// and FramePath shown.
		Assert.True(Host.Find("GlassBroken").activeSelf);
		Host.Wait(7.5f);
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("FramePath").activeSelf);
		Assert.Equal("Scene10", Room.Leave("FramePath"));
	}

	// The colour each gem's slot asks for (blue 0, green 1, red 2, yellow 3, white 4); gemN starts in slot N-1.
	static readonly int[] GemColour = { 0, 1, 2, 3, 4, 1, 1, 1, 0, 0, 0, 2, 2, 2, 3, 3, 3, 4, 4, 4 };

	/// <summary>
	/// Returns the zero-based index of the gem at exactly p. The loop has no bound, so p must hold
	/// a gem.
	/// </summary>
	static int GemAt(Vector2 p) {
		for (int g = 0; ; g++) {
			if ((Vector2)Host.Find("gem" + (g + 1)).transform.position == p) {
				return g;
			}
		}
	}

	[Fact]
	public void R10_GemBoardSymbolMaskShell() {
		Vector2[] slot = new Vector2[20];
		SceneController sc = Room.Enter(10, () => {
			Door("DoorClossed", -2, -1).AddComponent<S10DoorClossed>();
			Item("S10KeyInv", "keyZoom");
			GameObject puzzle = Room.Add("PuzzleBg");
			puzzle.AddComponent<S10PuzzleScript>();
			Room.Add("gemGlow", 0, 0, false, puzzle);
			for (int i = 0; i < 20; i++) {
				// The gems form a 5 by 4 grid 0.4 apart. Only the first ten passes also add the
				// inactive symbol11 to symbol20 in a row at y -1.
				slot[i] = new Vector2(-1.6f + i % 5 * 0.4f, 0.6f - i / 5 * 0.4f);
				Small("gem" + (i + 1), slot[i].x, slot[i].y, puzzle);
				if (i < 10) Room.Add("symbol" + (i + 11), -1.8f + i * 0.4f, -1, false, puzzle);
			}
			GameObject mask = Room.Add("MaskBG");
			mask.AddComponent<S10MaskScript>();
			for (int i = 1; i <= 10; i++) {
				Small("symbol" + i, -2.2f + i * 0.4f, -0.2f, mask);
				if (i <= 6) Room.Add("SymbolSelect" + i, 0, 0, false, mask);
			}
			Room.Add("keyshell01", 0, 0, false, mask);
			Room.Add("eye", 0, 0, false, mask);
			Small("key", 1.5f, 0.1f, mask).AddComponent<S10KeyScript>();
			Small("keyshell02", 1.5f, 0.1f, mask, -1).AddComponent<keyshellScript>();
			Small("SmallMask", 1.5f, -1.2f).AddComponent<S10SmallMask>();
			Small("SmallBoard", 0.9f, -1.2f).AddComponent<S10SmallBoard>();
		});
		Host.Tap("SmallBoard");
		// This sorts gems by colour, not by identity. For slot i with a wrong-coloured gem, j is
		// the first later slot that holds the wanted colour and whose own slot wants another
		// colour; then i and j are tapped. For example, if slot 5 (green) holds a blue gem, slots
		// 6 and 7 are skipped because they want green themselves.
		for (int i = 0; i < 20; i++) {
			if (GemColour[GemAt(slot[i])] != GemColour[i]) {
				int j = i + 1;
				while (GemColour[GemAt(slot[j])] != GemColour[i] || GemColour[j] == GemColour[i]) j++;
				Host.Tap(slot[i]);
				Host.Tap(slot[j]);
			}
		}
		// Each shown symbol n + 10 on the board names mask symbol n, and exactly six must be
		// shown.
		string[] shown = Enumerable.Range(1, 10).Where(n => Host.Find("symbol" + (n + 10)).activeSelf).Select(n => "symbol" + n).ToArray();
		Assert.Equal(6, shown.Length);
		Host.Tap("BackBtn");
		Host.Tap("SmallMask");

		// The wrong pick is the first mask symbol not shown. Five right taps followed by the wrong
		// one must show SymbolSelect6, which must be hidden 0.7 seconds later. Tapping all six
		// right symbols must then leave keyshell02 active.
		string wrong = Enumerable.Range(1, 10).Select(n => "symbol" + n).First(n => !shown.Contains(n));
		foreach (string n in shown.Skip(1).Append(wrong)) Host.Tap(n);
		Assert.True(Host.Find("SymbolSelect6").activeSelf);
		Host.Wait(0.7f);
		Assert.False(Host.Find("SymbolSelect6").activeSelf);
		foreach (string n in shown) Host.Tap(n);
		Assert.True(Host.Find("keyshell02").activeSelf);

		// keyshell02 starts on top of the key at (1.5, 0.1) and is dragged down to y -0.8 without
		// a slot. After one second the key is tapped.
		DragTo(Host.Find("keyshell02"), new Vector2(1.5f, -0.8f));
		Host.Wait(1);
		Host.Tap("key");
		Host.Wait(3);
		Host.Tap("BackBtn");
		Host.Tap("S10KeyInv");
		Host.Tap("DoorClossed");
		Assert.True(Room.Complete(sc));
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene11", Room.Leave("DoorOpened"));
	}
}
