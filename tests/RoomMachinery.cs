/*
 * Exercises room mechanics shared across levels, inside rooms built by Room.Enter. It covers
 * popups and the back button, taking items into the inventory and using them, gem collection, the
 * exit door's zoom and save, and replay. Saved() reads inventory.dat from Host.DataPath, so tests
 * can check the completedLevel value written to disk.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RoomMachinery {
	/// <summary>
	/// Reads inventory.dat as raw text; tests match the JSON fragment "completedLevel":"LevelN"
	/// instead of parsing it.
	/// </summary>
	static string Saved() {
		return File.ReadAllText(Path.Combine(Host.DataPath, "inventory.dat"));
	}

	[Fact]
	public void ItemsAndPopups() {
		SceneController scene = Room.Enter(1, () => {
			Rooms1To5.R1();
			Room.Add("Rod", -1.7f, 0.5f, true).AddComponent<S4Rod>();
			Room.Add("RodeZoomed");
			Room.Item("Rode01");
			Room.Add("S2BgForDoor");
			Room.Add("S2DoorClosed", 1.2f, 0.6f, true).AddComponent<S2DoorClosedScript>();
		});
		Host.Tap("S2DoorClosed");
		Host.Tap("Rod");
		// Tapping the rod opens its popup and keeps Rod active; BackBtn then clears the popup and
		// hides itself.
		Assert.True(scene.isPopupSet() && Host.Find("Rod").activeSelf);
		Host.Tap("BackBtn");
		Assert.False(scene.isPopupSet() || Host.Find("BackBtn").activeSelf);

		// Three coffin taps and a 1.1 s wait come before S1Key is tapped; the replay test repeats
		// the same sequence.
		for (int i = 0; i < 3; i++) {
			Host.Tap("wolfCoffin2");
		}
		Host.Wait(1.1f);
		Host.Tap("S1Key");
		Host.Tap("Rod");
		Host.Step(10);
		Assert.False(Host.Find("Rode01").activeSelf);
		Host.Wait(2.5f);
		Assert.False(Host.Find("RodeZoomed").activeSelf);
		Transform key = Host.Find("S1KeyInv").transform, rod = Host.Find("Rode01").transform;
		// Taken items stack downward one slot each: the key first at y 1.23, then the rod at 0.61,
		// which is 0.62 lower.
		Assert.Equal(1.23f, key.position.y, 3);
		Assert.Equal(0.61f, rod.position.y, 3);

		GameObject select = Host.Find("InventorySelect");
		Host.Tap("Rode01");
		// A first tap on an item moves InventorySelect to that item's slot at 0.61; a second tap
		// on the same item hides the selection.
		Assert.Equal(0.61f, select.transform.position.y, 3);
		Host.Tap("Rode01");
		Assert.False(select.activeSelf);
		Host.Tap("S1KeyInv");
		Host.Tap("DoorClosed");
		// Using the key on DoorClosed removes S1KeyInv, clears the selection and moves the rod up
		// into the freed slot at 1.23.
		Assert.Null(Host.Find("S1KeyInv"));
		Assert.False(select.activeSelf);
		Assert.Equal(1.23f, rod.position.y, 3);
	}

	[Fact]
	public void GemIsCollectedAndKept() {
		Room.Enter(1, () => {
			Rooms1To5.R1();
			Room.Add("Gem001", -1.7f, 0.5f, true).AddComponent<GemCollectScript>();
		});
		string dir = Host.DataPath;
		Host.Tap("Gem001");
		Assert.False(Host.Find("Gem001").activeSelf);
		// Gem001 is kept at index 0 of the gem array and is shown as GemIcon1 and levelGem1.
		Assert.True(GameController.controller.getgemActArray()[0]);
		Host.Tap("GemIcon");
		Assert.True(Host.Find("GemIcon1").activeSelf);
		Assert.False(Host.Find("GemIcon2").activeSelf);
		Host.Tap("BackBtn1");
		Host.Tap("SettingBtn");
		Host.Tap("LevelSelectBtn");
		Host.Step(3);
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Assert.True(Host.Find("levelGem1").activeSelf);
		Assert.False(Host.Find("levelGem2").activeSelf);

		// After the pause, a restart on the same data folder must read the gem back.
		GameController.controller.gameObject.SendMessage("OnApplicationPause");
		Play.Start(dir);
		Assert.True(GameController.controller.getgemActArray()[0]);
	}

	[Fact]
	public void ExitDoorZoomsAndLoadsTheNextRoom() {
		System.Action door = () => Rooms1To5.Door("DoorOpened");
		Room.Enter(29, door);
		Host.RegisterScene("Scene30", () => { Layouts.MainCamera(); door(); });
		Transform group = Host.Find("Bg").transform;
		Host.Tap("DoorOpened");
		Host.Wait(1);
		// One second in, the Bg group is mid-zoom (x scale between 1.1 and 1.99) and the save
		// still names Level28. Two seconds later Scene30 has loaded and Level29 is saved.
		Assert.InRange(group.localScale.x, 1.1f, 1.99f);
		Assert.Contains("\"completedLevel\":\"Level28\"", Saved());
		Host.Wait(2);
		Assert.Equal("Scene30", Application.loadedLevelName);
		Assert.Contains("\"completedLevel\":\"Level29\"", Saved());

		// Leaving Scene30 by its door returns the next scene's name, and is expected to save
		// Level30 and show Updates.
		Assert.Equal("Scene30", Room.Leave("DoorOpened"));
		Assert.True(Host.Find("Updates").activeSelf);
		Assert.Contains("\"completedLevel\":\"Level30\"", Saved());
	}

	// A replay drops the items taken in the room; its own items, of the same names, are the ones played again.
	[Fact]
	public void ReplayedRoomStartsAgainWithoutItsTakenItems() {
		SceneController scene = Room.Enter(1, Rooms1To5.R1);
		for (int i = 0; i < 3; i++) {
			Host.Tap("wolfCoffin2");
		}
		Host.Wait(1.1f);
		Host.Tap("S1Key");
		Host.Wait(2.5f);
		GameObject taken = Host.Find("S1KeyInv");
		Host.Tap("SettingBtn");
		Host.Tap("Replay");
		Host.Tap("YesBtn");
		Host.Step(3);
		// taken == null goes through Object's == operator, which is true for a destroyed object;
		// Assert.Null would test only the reference.
		Assert.True(taken == null);
		// The reloaded room has its own inactive S1KeyInv, so the key must be taken again before
		// it can be used.
		Assert.False(Host.Find("S1KeyInv").activeSelf);
		scene = Camera.main.GetComponent<SceneController>();
		for (int i = 0; i < 3; i++) {
			Host.Tap("wolfCoffin2");
		}
		Host.Wait(1.1f);
		Host.Tap("S1Key");
		Host.Wait(2.5f);
		Host.Tap("S1KeyInv");
		Host.Tap("DoorClosed");
		Assert.True(Room.Complete(scene));
	}
}
