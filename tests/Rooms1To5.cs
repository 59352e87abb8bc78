/*
 * Plays rooms 1 to 5 as xUnit facts. Each room is built by a static method passed to Room.Enter
 * and then driven through Host until Room.Complete holds and Room.Leave names the next scene. Door
 * builds the exit object every room uses. Finger, Swing, Stroke, TurnRod and Lift turn gestures
 * into frame-by-frame input: a press, one Host.Step per move, then a release. Raw Touch structs
 * and Host.Collide cover the rooms that read touches and collisions directly.
 */
using UnityEngine;
using Xunit;

public class Rooms1To5 {
	// The open door, hidden by the room's script, inside the group its zoom moves.
	internal static GameObject Door(string name, float x = 0, float y = 0.9f) {
		// Each call adds its own Bg parent and places the door under it at (x, y), with y 0.9 by
		// default.
		GameObject door = Room.Add(name, x, y, true, Room.Add("Bg"));
		door.AddComponent<LoadNextLevelScript>();
		return door;
	}

	internal static void R1() {
		Room.Add("wolfCoffin1", -0.8f, -0.3f, true).AddComponent<WolfCoffin01>();
		Room.Add("wolfCoffin2", 0.8f, -0.3f, true);
		Room.Add("S1Key", 0, -1.2f, true).AddComponent<Key01>();
		Room.Add("S1KeyZoomed");
		Room.Item("S1KeyInv");
		Room.Add("DoorClosed", 0, 0.9f, true).AddComponent<DoorClosedScript>();
		Door("DoorOpened");
	}

	[Fact]
	public void R1_WolfCoffins() {
		SceneController scene = Room.Enter(1, R1);
		Transform coffin = Host.Find("wolfCoffin1").transform;
		// After three taps on the second coffin and a 1.1-unit wait, the first coffin must be at x
		// -1.25, having started at -0.8. Precision 2 compares after rounding to two decimals.
		for (int i = 0; i < 3; i++) {
			Host.Tap("wolfCoffin2");
		}
		Host.Wait(1.1f);
		Assert.Equal(-1.25f, coffin.position.x, 2);
		Host.Tap("S1Key");
		Host.Wait(2.5f);
		// Tapping the door with no key selected must leave the room incomplete. Only after
		// S1KeyInv is selected does the same tap complete it.
		Host.Tap("DoorClosed");
		Assert.False(Room.Complete(scene));
		Host.Tap("S1KeyInv");
		Host.Tap("DoorClosed");
		Assert.True(Room.Complete(scene));
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene2", Room.Leave("DoorOpened"));
	}

	// A finger at the given angle, 0.3 from an object's centre.
	static Touch Finger(int id, GameObject around, float angle, TouchPhase phase) {
		// For example, angle 90 gives the point 0.3 straight above the centre. That point is
		// converted to screen pixels, since Touch positions are in screen space.
		Vector2 at = (Vector2)around.transform.position + 0.3f * new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));
		return new Touch { fingerId = id, position = Camera.main.WorldToScreenPoint(at), phase = phase };
	}

	static void R2() {
		GameObject zoom = Room.Add("S2BgForDoor");
		zoom.AddComponent<DoorZoomScript>();
		Room.Add("S2Lock2", -1, -0.3f, true, zoom).AddComponent<Lock2Script>();
		Room.Add("Handle", 1, -0.3f, true, zoom).AddComponent<LeverScript>();
		Room.Add("S2Wheel", 1, -0.3f, false, zoom);
		Room.Add("S2Lock4", -1, 0.3f, false, zoom);
		Room.Add("S2Lock5", 0.7f, 0.3f, false, zoom);
		Room.Add("S2DoorClosed", 0, 0.9f, true).AddComponent<S2DoorClosedScript>();
		Door("DoorOpened");
	}

	[Fact]
	public void R2_LatchAndLever() {
		SceneController scene = Room.Enter(2, R2);
		Host.Tap("S2DoorClosed");
		Host.Step();
		GameObject latch = Host.Find("S2Lock2"), handle = Host.Find("Handle");
		Transform bolt = Host.Find("S2Lock5").transform;
		// Finger 0 holds the latch at 173 degrees throughout, while finger 1 sweeps the handle
		// from 90 down to -60. The sweep sends 29 moved frames, at 85, 80 and so on down to -55,
		// and ends at -60.
		Touch held = Finger(0, latch, 173, TouchPhase.Stationary);
		for (int turn = 0; turn < 2; turn++) {
			if (turn == 1) {
				// On the second pass finger 0 grabs the latch anew, beginning at 135 and moving to
				// 173, before the handle sweep repeats.
				Host.SetTouches(Finger(0, latch, 135, TouchPhase.Began));
				Host.Step();
				Host.SetTouches(Finger(0, latch, 173, TouchPhase.Moved));
				Host.Step();
			}
			Host.SetTouches(held, Finger(1, handle, 90, TouchPhase.Began));
			Host.Step();
			for (int a = 85; a > -60; a -= 5) {
				Host.SetTouches(held, Finger(1, handle, a, TouchPhase.Moved));
				Host.Step();
			}
			Host.SetTouches(held, Finger(1, handle, -60, TouchPhase.Ended));
			Host.Step();
			if (turn == 0) {
				// One sweep is not enough: the bolt must still be at its built x of 0.7, to three
				// decimals.
				Assert.Equal(0.7f, bolt.position.x, 3);
			}
		}
		Host.SetTouches(Finger(0, latch, 173, TouchPhase.Ended));
		Host.Wait(2.5f);
		Assert.True(Room.Complete(scene));
		Assert.False(Host.Find("S2BgForDoor").activeSelf);
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene3", Room.Leave("DoorOpened"));
	}

	static void R3() {
		GameObject bell = Room.Add("Bell", -1, 0, true);
		bell.AddComponent<Rigidbody2D>();
		bell.AddComponent<HingeJoint2D>();
		bell.AddComponent<BellScript>();
		for (int i = 1; i <= 5; i++) {
			// Five chain links rise above the bell, 0.2 apart, up to y 1.0. Crack stages Cracked01
			// to Cracked04 sit at x 1.
			Room.Add("Chain" + i, -1, 0.2f * i).AddComponent<HingeJoint2D>();
			if (i < 5) {
				Room.Add("Cracked0" + i, 1);
			}
		}
		Room.Add("Wall", 1, 0, true).tag = "Wall";
		Door("WayToNextRoom", 1, 0);
	}

	// Drags the bell rightward for some frames; it swings into the wall at the speed the drag gave it, and stops.
	static void Swing(GameObject bell, int frames) {
		Rigidbody2D body = bell.GetComponent<Rigidbody2D>();
		Host.Press(bell.transform.position);
		Host.Step(frames + 1);
		Host.Release();
		Host.Step();
		// The bell's velocity is read after the release frame and handed to the collision, so more
		// drag frames mean a harder hit. Zeroing it afterwards starts each swing from rest.
		Host.Collide(bell, Host.Find("Wall"), body.velocity);
		body.velocity = Vector2.zero;
	}

	[Fact]
	public void R3_BellAndWall() {
		SceneController scene = Room.Enter(3, R3);
		GameObject bell = Host.Find("Bell");
		Swing(bell, 2);
		Swing(bell, 5);
		Assert.False(Host.Find("Cracked01").activeSelf);
		// Two earlier swings, of 2 and 5 frames, show no crack. This third swing of 5 frames shows
		// Cracked01.
		Swing(bell, 5);
		Assert.True(Host.Find("Cracked01").activeSelf);
		// Eight more swings complete the room: the wall is inactive and Cracked04 is hidden again.
		for (int i = 0; i < 8; i++) {
			Swing(bell, 5);
		}
		Assert.True(Room.Complete(scene));
		Assert.False(Host.Find("Wall").activeSelf);
		Assert.False(Host.Find("Cracked04").activeSelf);
		Assert.Equal("Scene4", Room.Leave("WayToNextRoom"));
	}

	static void R4() {
		Room.Add("Rod", -1.6f, -0.6f, true).AddComponent<S4Rod>();
		Room.Add("RodeZoomed");
		Room.Item("Rode01");
		Room.Add("Boxopened", -1.2f, 0.4f, true).AddComponent<Boxopened>();
		GameObject box = Room.Add("BoxZoomed");
		box.AddComponent<BoxZoomedScript>();
		Room.Add("RodeArea", 0.5f, -1, true, box).AddComponent<RodeAreaScript>();
		Room.Add("RodeToOpene", 0.5f, -1, true, box).AddComponent<RodToOpenScript>();
		Room.Add("Boxtop02", 0.5f, 1, false, box);
		Room.Add("BoxTop01", 0.5f, -0.6f, false, box);
		Room.Add("BoxClosed", 0, 0, false, box);
		// All 38 junk objects share the sword's spot at (-0.3, 0.2). Each is shifted by -0.1 in z
		// from where Room.Add put it.
		for (int i = 1; i <= 38; i++) {
			GameObject junk = Room.Add("Object" + i, -0.3f, 0.2f, true, box);
			junk.transform.position += new Vector3(0, 0, -0.1f);
			junk.AddComponent<BoxObjectScript>();
		}
		Room.Add("SwordZoomed", 0, 0, false, box);
		Room.Item("Sword01");
		Room.Add("Sword", -0.3f, 0.2f, true, box).AddComponent<SwordInBox>();
		Room.Add("DoorClosed", 0.9f, 0.6f, true).AddComponent<S4DoorClosed>();
		Room.Add("Rope", 0.9f, -0.2f, true).AddComponent<smallDoorRope>();
		foreach (string n in new[] { "RopeOnDoor1", "RopeOnDoor2", "Splash1", "Splash2" }) Room.Add(n, 0.9f, 0);
		Door("DoorOpened", 0.9f, 0.6f);
	}

	// Presses at one point and drags through the others, a frame each, then lets go.
	static void Stroke(params Vector2[] points) {
		// The first point is pressed, then dragged through again as the first move, so every point
		// gets its own frame before the release.
		Host.Press(points[0]);
		Host.Step();
		foreach (Vector2 p in points) {
			Host.Drag(p);
			Host.Step();
		}
		Host.Release();
		Host.Step();
	}

	// Turns the rod from angle 0 by steps of 2 degrees, 0.3 from its pivot.
	static void TurnRod(Vector2 pivot, int toAngle) {
		// A turn to 30 gives 30 / 2 + 1 = 16 points, at 0, 2 and so on up to 30 degrees. For -30
		// the signs flip.
		Vector2[] points = new Vector2[Mathf.Abs(toAngle) / 2 + 1];
		for (int i = 0; i < points.Length; i++) {
			float a = i * 2 * Mathf.Sign(toAngle) * Mathf.Deg2Rad;
			points[i] = pivot + 0.3f * new Vector2(Mathf.Cos(a), Mathf.Sin(a));
		}
		Stroke(points);
	}

	[Fact]
	public void R4_RodJunkBoxAndRope() {
		SceneController scene = Room.Enter(4, R4);
		Host.Tap("Rod");
		Host.Wait(2.5f);
		// Using the rod item on the rope must leave Rode01 active.
		Host.Tap("Rode01");
		Host.Tap("Rope");
		Assert.True(Host.Find("Rode01").activeSelf);
		Host.Tap("Boxopened");
		Host.Tap("RodeArea");
		Host.Step();
		Vector2 pivot = Host.Find("RodeToOpene").transform.position;
		TurnRod(pivot, 30);
		TurnRod(pivot, -30);
		Host.Wait(1.5f);
		Assert.True(Host.Find("Boxopened").GetComponent<SpriteRenderer>().enabled);
		// One stroke per junk object, from the shared spot out to x -1.8.
		for (int i = 0; i < 38; i++) {
			Stroke(new Vector2(-0.3f, 0.2f), new Vector2(-1.8f, 0.2f));
		}
		Host.Tap("Sword");
		Host.Wait(2.5f);
		Host.Tap("BackBtn");
		// After the sword is taken and Back is tapped, no popup may still be set.
		Assert.False(scene.isPopupSet());
		Host.Tap("Sword01");
		Host.Tap("Rope");
		Host.Wait(2.5f);
		Assert.True(Room.Complete(scene));
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene5", Room.Leave("DoorOpened"));
	}

	static void R5() {
		Room.Add("S5Bg", 0, -1.4f).AddComponent<WheelScript>();
		Room.Add("Pot1", -0.8f, -0.2f, true).AddComponent<PotScript>();
		Room.Add("pot2", 0.8f, -0.2f, true).AddComponent<PotScript>();
		foreach (string n in new[] { "pot3", "pot4", "PP1" }) Room.Add(n, -0.8f, -0.4f);
		foreach (string n in new[] { "pot5", "pot6", "PP8" }) Room.Add(n, 0.8f, -0.4f);
		Room.Add("S5Key", 0, -1.1f, true).AddComponent<S5KeyScript>();
		Room.Add("S5keyZoomed");
		Room.Item("S5KeyInv");
		Room.Add("Gem008", 0, -1.1f);
		Room.Add("S1DoorClosed", 0, 0.9f, true).AddComponent<S5DoorClosed>();
		Door("doorOpen");
	}

	// Lifts a pot by some height and lets it go.
	static void Lift(string pot, float height) {
		Vector2 at = Host.Find(pot).transform.position;
		Stroke(at, at + new Vector2(0, height));
		Host.Wait(1.1f);
	}

	[Fact]
	public void R5_BreakingPots() {
		SceneController scene = Room.Enter(5, R5);
		// A lift of only 0.3 must leave Pot1 whole and back at y -0.2. Three lifts of 1.2 per pot
		// then bring up the pieces PP1 and PP8.
		Lift("Pot1", 0.3f);
		Assert.True(Host.Find("Pot1").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(-0.2f, Host.Find("Pot1").transform.position.y, 3);
		for (int i = 0; i < 3; i++) {
			Lift("Pot1", 1.2f);
			Lift("pot2", 1.2f);
		}
		Assert.True(Host.Find("PP1").activeSelf && Host.Find("PP8").activeSelf);
		Host.Tap("S5Key");
		Host.Wait(2.5f);
		Host.Tap("S5KeyInv");
		Host.Tap("S1DoorClosed");
		Assert.True(Room.Complete(scene));
		Assert.True(Host.Find("doorOpen").activeSelf);
		Assert.Equal("Scene6", Room.Leave("doorOpen"));
	}
}
