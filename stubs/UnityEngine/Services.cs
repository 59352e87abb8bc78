// Stands in for the engine's static services: Input, Screen, Time, Application, Resources, Debug and the recorded outside calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, down, up;
		internal static Touch[] list = new Touch[0];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static void Reset() { mouse = Vector3.zero; held = down = up = false; list = new Touch[0]; keys.Clear(); }
		internal static void Press(Vector3 screen) { mouse = screen; held = down = true; }
		internal static void Release() { if (held) up = true; held = false; }

		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static int touchCount => list.Length;
		public static Touch[] touches => (Touch[])list.Clone();
		public static Touch GetTouch(int index) => list[index];
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 480 by 320 pixels and 160 dpi in this stub; Unity reports the
		/// real display.
		/// </summary>
		public static int width => 480;
		public static int height => 320;
		public static float dpi => 160f;
	}

	public static class Time
	{
		public static float deltaTime => Host.FrameTime;
		public static float time => (float)Engine.time;
	}

	public static class Application
	{
		internal static string level = "";
		public static string persistentDataPath { get { Directory.CreateDirectory(Host.DataPath); return Host.DataPath; } }
		public static string loadedLevelName => level;
		/// <summary>
		/// This stub only records "OpenURL " plus the address in Host.Requests; Unity opens the
		/// address.
		/// </summary>
		public static void OpenURL(string url) => Host.Requests.Add("OpenURL " + url);
		public static void LoadLevel(string name) => Engine.pendingLoad = name;
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.pendingLoad = levelName;
			Engine.loadOps.Add(op);
			return op;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object => Files(path, false).Select(Asset<T>).FirstOrDefault();
		public static T[] LoadAll<T>(string path) where T : Object => Files(path, true).Select(Asset<T>).ToArray();
		public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
			Engine.objects.Cast<Object>().Concat(Engine.all).Concat(cache.Values).Where(o => !o.destroyed).OfType<T>().ToArray();

		static string[] Files(string path, bool folder)
		{
			if (Host.ResourcesPath == null) return new string[0];
			string full = Path.Join(Host.ResourcesPath, path), dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
			if (folder && Directory.Exists(full))
				return Directory.GetFiles(full, "*", SearchOption.AllDirectories).Where(Visible)
					.OrderBy(Path.GetFileNameWithoutExtension, StringComparer.Ordinal).ThenBy(f => f, StringComparer.Ordinal).ToArray();
			if (!Directory.Exists(dir)) return new string[0];
			return Directory.GetFiles(dir).Where(f => Visible(f) && string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
				.OrderBy(f => f, StringComparer.Ordinal).Take(1).ToArray();
		}

		static bool Visible(string f) => !Path.GetFileName(f).StartsWith(".") && !f.EndsWith(".meta");

		static T Asset<T>(string file) where T : Object
		{
			string key = typeof(T).Name + ":" + Path.GetFullPath(file);
			if (!cache.TryGetValue(key, out Object a) || a.destroyed)
			{
				a = (Object)Activator.CreateInstance(typeof(T) == typeof(Texture) ? typeof(Texture2D) : typeof(T), true);
				a.name = Path.GetFileNameWithoutExtension(file);
				cache[key] = a;
			}
			return (T)a;
		}
	}

	public static class Caching
	{
		/// <summary>
		/// This stub always reports ready, and CleanCache deletes nothing; Unity's CleanCache
		/// clears the cache.
		/// </summary>
		public static bool ready => true;
		public static bool CleanCache() => true;
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path) { Host.Requests.Add("Movie " + path); return true; }
	}

	public static class GUI
	{
		public static int depth { get; set; }
		/// <summary>
		/// This stub draws nothing, unlike Unity, which draws the texture during OnGUI.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message ?? "Null");
	}

	public class AndroidJavaObject : IDisposable
	{
		internal readonly string cls;
		internal AndroidJavaObject(string name, bool record) { cls = name; }
		/// <summary>
		/// These stub classes only record calls as strings in Host.Requests and return blank
		/// objects or defaults; Unity's call into Java.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) : this(className, true) { Host.Requests.Add("Android new " + className + Args(args)); }

		public void Call(string methodName, params object[] args) => Host.Requests.Add("Android " + cls + "." + methodName + Args(args));
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return typeof(ReturnType) == typeof(AndroidJavaObject) ? (ReturnType)(object)new AndroidJavaObject(cls, false) : default(ReturnType);
		}
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			string f = cls + "." + fieldName;
			if (typeof(FieldType) == typeof(string)) return (FieldType)(object)f;
			return typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject(f, false) : default(FieldType);
		}
		public void Dispose() { }

		static string Args(object[] args) => string.Concat(args.Select(a =>
			" " + (a is AndroidJavaObject j ? j.cls : a is Array r ? string.Join(",", r.Cast<object>()) : Convert.ToString(a))));
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, false) { }
	}
}
