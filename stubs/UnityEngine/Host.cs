// Stands in for the engine's host side: lets a program or a test step frames, feed input, lay out and load scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// A GameObject created with the name "Main Camera" starts tagged "MainCamera"; every other starts "Untagged".
	public static class Host
	{
		public static float FrameTime = 0.02f;
		public static string DataPath = Path.Combine(Path.GetTempPath(), "GameData");
		public static string ResourcesPath = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory);
		public static readonly List<string> Requests = new List<string>();

		static string FindUp(string dir)
		{
			for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "Resources"))) return Path.Combine(d.FullName, "Resources");
			return null;
		}

		public static void Reset() => Engine.Reset();
		public static void RegisterScene(string name, Action layout) => Engine.layouts[name] = layout;
		public static void LoadScene(string name) => Engine.Load(name);
		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }
		public static void Wait(float seconds)
		{
			double end = Engine.time + seconds - 1e-6;
			while (Engine.time < end) Engine.Frame();
		}

		static Vector3 ToScreen(Vector2 world)
		{
			Camera c = Camera.main;
			Vector3 s = c != null ? c.WorldToScreenPoint(world) : (Vector3)world;
			return new Vector3(s.x, s.y, 0f);
		}
		public static void Press(Vector2 world) => Input.Press(ToScreen(world));
		public static void Drag(Vector2 world) => Input.mouse = ToScreen(world);
		public static void Release() => Input.Release();
		public static void Tap(Vector2 world) { Press(world); Step(); Release(); Step(); }
		public static void Tap(string name)
		{
			GameObject g = GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
			Collider2D c = g.GetComponent<Collider2D>();
			Tap(c != null ? (Vector2)c.Centre() : (Vector2)g.transform.position);
		}

		public static void SetTouches(params Touch[] touches)
		{
			Input.list = (Touch[])touches.Clone();
			if (touches.Length == 0) return;
			Vector3 p = new Vector3(touches[0].position.x, touches[0].position.y, 0f);
			TouchPhase phase = touches[0].phase;
			if (phase == TouchPhase.Began) Input.Press(p);
			else Input.mouse = p;
			if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) Input.Release();
		}

		public static void HoldKey(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
		public static void Collide(GameObject target, GameObject other, Vector2 relativeVelocity) =>
			Engine.Send(target, "OnCollisionEnter2D", new Collision2D(other, relativeVelocity));
		public static void Trigger(GameObject target, Collider2D other) => Engine.Send(target, "OnTriggerEnter2D", other);
		/// <summary>
		/// Matches any object not yet destroyed, inactive ones included, unlike Unity's
		/// GameObject.Find, which returns only active objects.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name);
	}
}
