using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Rooms21To25 {
	// A hotspot with a small collider, so close ones don't cover each other.
	static GameObject Hot(string name, float x, float y, GameObject parent = null) {
		GameObject go = Room.Add(name, x, y, true, parent);
		go.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		return go;
	}

	// An inventory item: tapped in the bar to select it.
	static GameObject Inv(string name) {
		Hot(name, 2.08f, 0).AddComponent<InventorySelectScript>();
		return Room.Add(name.Replace("Inv", "") + "Zoomed");
	}

	static void Select(string item) {
		Host.Wait(2);
		Host.Tap(item);
	}

	[Fact]
	public void R25_ColourDoor() {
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
			foreach (string n in new[] { "S26BoxBg", "WheelZoomed", "FloorZoomed" }) Room.Add(n);
			Hot("smallWheel", -1.5f, 0.5f).AddComponent<smallWheelScript>();
		});
		Host.Tap("Door");
		Assert.True(sc.isPopupSet());
		for (int i = 0; i < 6; i++) {
			Vector2 slot = new Vector2(-1.5f + i * 0.5f, -1);
			string now = Physics2D.OverlapPoint(slot).name;
			int taps = (i - Array.FindIndex(colours, c => now.Contains(c)) + 6) % 6;
			for (int t = 0; t < taps; t++) Host.Tap(slot);
		}
		Host.Wait(2.5f);
		Assert.True(Room.Complete(sc));
		Host.Tap("Door");
		Assert.False(sc.isPopupSet());
		Host.Wait(5);
		Assert.Equal(0f, Host.Find("Door01").transform.position.x, 2);
		Assert.Equal("Scene27", Room.Leave("Door"));
	}
}
