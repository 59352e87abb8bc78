using System;
using System.Reflection;
using UnityEngine;

// Lays out a room with only the objects its scripts look up, entered from the player's start as a level is, and plays it.
static class Room {
	public static SceneController Enter(int level, Action layout, string dataFolder = null) {
		Play.Start(dataFolder);
		Host.RegisterScene("Scene" + level, () => { Layouts.MainCamera(); layout(); });
		Camera.main.GetComponent<SceneController>().LoadLevel(level);
		Host.Step(3);
		return Camera.main.GetComponent<SceneController>();
	}

	// An object of the room at (x, y), with a sprite, and a collider when it is tapped.
	public static GameObject Add(string name, float x = 0, float y = 0, bool collider = false, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.AddComponent<SpriteRenderer>();
		if (collider) {
			go.AddComponent<BoxCollider2D>();
		}
		return go;
	}

	// An inventory item: parked in the bar by the room's script, tapped to select.
	public static GameObject Item(string name) {
		GameObject go = Add(name, 2.08f, 0, true);
		go.AddComponent<InventorySelectScript>();
		return go;
	}

	// A press at one point, a move to another, and a release there.
	public static void Drag(Vector2 from, Vector2 to) {
		Host.Press(from);
		Host.Step();
		Host.Drag(to);
		Host.Step();
		Host.Release();
		Host.Step();
	}

	public static bool Complete(SceneController sceneController) {
		return (bool)typeof(SceneController).GetField("levelComplete", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sceneController);
	}

	// A tap on the open door zooms and leads on to the next room.
	public static string Leave(string door) {
		Host.Tap(door);
		Host.Wait(4);
		return Application.loadedLevelName;
	}
}
