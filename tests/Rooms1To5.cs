using UnityEngine;
using Xunit;

public class Rooms1To5 {
	// An inventory item: parked in the bar by the room's script, tapped to select.
	internal static GameObject Item(string name) {
		GameObject go = Room.Add(name, 2.08f, 0, true);
		go.AddComponent<InventorySelectScript>();
		return go;
	}

	// The open door, hidden by the room's script, inside the group its zoom moves.
	internal static GameObject Door(string name, float x = 0, float y = 0.9f) {
		GameObject door = Room.Add(name, x, y, true, Room.Add("Bg"));
		door.AddComponent<LoadNextLevelScript>();
		return door;
	}

	internal static void R1() {
		Room.Add("wolfCoffin1", -0.8f, -0.3f, true).AddComponent<WolfCoffin01>();
		Room.Add("wolfCoffin2", 0.8f, -0.3f, true);
		Room.Add("S1Key", 0, -1.2f, true).AddComponent<Key01>();
		Room.Add("S1KeyZoomed");
		Item("S1KeyInv");
		Room.Add("DoorClosed", 0, 0.9f, true).AddComponent<DoorClosedScript>();
		Door("DoorOpened");
	}

	[Fact]
	public void R1_WolfCoffins() {
		SceneController scene = Room.Enter(1, R1);
		Transform coffin = Host.Find("wolfCoffin1").transform;
		for (int i = 0; i < 3; i++) {
			Host.Tap("wolfCoffin2");
		}
		Host.Wait(1.1f);
		Assert.Equal(-1.25f, coffin.position.x, 2);
		Host.Tap("S1Key");
		Host.Wait(2.5f);
		Host.Tap("DoorClosed");
		Assert.False(Room.Complete(scene));
		Host.Tap("S1KeyInv");
		Host.Tap("DoorClosed");
		Assert.True(Room.Complete(scene));
		Assert.True(Host.Find("DoorOpened").activeSelf);
		Assert.Equal("Scene2", Room.Leave("DoorOpened"));
	}
}
