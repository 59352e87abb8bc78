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
