// Stands in for the engine's player loop: lifecycle messages, coroutines, invokes, destroys, scene loads and taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation { internal MonoBehaviour owner; internal string method; internal double at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> all = new List<Component>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider2D> colliders = new List<Collider2D>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> loadOps = new List<AsyncOperation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static string pendingLoad;
		internal static bool inLayout, dirty;
		internal static int frame;
		internal static double time;
		static GameObject pressed;

		internal static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.comps) c.destroyed = true; }
			objects.Clear(); all.Clear(); behaviours.Clear(); colliders.Clear(); cameras.Clear();
			coroutines.Clear(); invokes.Clear(); destroys.Clear(); layouts.Clear(); loadOps.Clear();
			pendingLoad = null; inLayout = false; frame = 0; time = 0; pressed = null;
			Application.level = ""; Input.Reset(); Resources.cache.Clear(); Physics2D.ignored.Clear(); GUI.depth = 0;
			Host.Requests.Clear();
		}

		internal static Component Add(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.comps.Add(c);
			all.Add(c);
			if (c is MonoBehaviour b) behaviours.Add(b);
			if (c is Collider2D k) colliders.Add(k);
			if (c is Camera cam) cameras.Add(cam);
			return c;
		}

		internal static void Awake(Component c)
		{
			// Only Awake is sent here. Unity also sends OnEnable right after Awake to an enabled
			// behaviour, and OnDisable and OnDestroy when it is deactivated or destroyed. This
			// stub never sends any of those three, in SetActive, in DestroyNow or when a scene
			// loads.
			if (c is MonoBehaviour b && !b.awoken && !b.destroyed) { b.awoken = true; Call(b, "Awake"); }
		}

		internal static void AwakeTree(GameObject g)
		{
			if (inLayout || !g.activeInHierarchy) return;
			List<Component> found = new List<Component>();
			Collect(g, found);
			foreach (Component c in found.OrderBy(c => c.id)) if (c.gameObject.activeInHierarchy) Awake(c);
		}

		static void Collect(GameObject g, List<Component> found)
		{
			found.AddRange(g.comps.Where(c => c is MonoBehaviour b && !b.awoken));
			foreach (Transform t in g.transform.children) if (t.gameObject.active) Collect(t.gameObject, found);
		}

		internal static void AwakeAll()
		{
			for (int i = 0; i < behaviours.Count; i++) if (behaviours[i].gameObject.activeInHierarchy) Awake(behaviours[i]);
		}

		internal static void StopInactive()
		{
			foreach (Coroutine c in coroutines) if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		static MethodInfo Method(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[(type, name, argc)] = m;
		}

		internal static bool Call(MonoBehaviour b, string name, params object[] args)
		{
			Type t = b.GetType();
			MethodInfo m = Method(t, name, args.Length) ?? Method(t, name, 1 - Math.Min(args.Length, 1));
			if (m == null) return false;
			object[] a = m.GetParameters().Length == args.Length ? args : args.Length == 1 ? new object[0] : new object[] { null };
			try { if (m.Invoke(b, a) is IEnumerator e) b.StartCoroutine(e); }
			catch (Exception e) { LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
			return true;
		}

		internal static void Send(GameObject g, string name, params object[] args)
		{
			if (g is null || g.destroyed || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().ToArray()) if (!b.destroyed) Call(b, name, args);
		}

		internal static void LogException(Exception e) { Console.Error.WriteLine(e); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try { if (!c.routine.MoveNext()) { Finish(c); return; } }
			catch (Exception e) { LogException(e); Finish(c); return; }
			c.frame = frame;
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds w) c.until = time + w.seconds;
			else if (c.wait is IEnumerator e) c.wait = StartCoroutine(c.owner, e);
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			foreach (Coroutine w in coroutines.ToArray()) if (!w.done && w.wait == c && w.frame < frame) Advance(w);
		}

		static bool Ready(Coroutine c)
		{
			if (frame <= c.frame) return false;
			switch (c.wait)
			{
				case WaitForSeconds _: return time >= c.until - 1e-6;
				case Coroutine k: return k.done;
				case AsyncOperation a: return a.isDone;
				case WWW w: return w.isDone;
				default: return true;
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!(obj is null)) destroys.Add((obj, time + t));
		}

		internal static void DestroyNow(Object o)
		{
			if (o is null || o.destroyed) return;
			dirty = true;
			if (o is GameObject g)
			{
				foreach (Transform ch in g.transform.children.ToArray()) DestroyNow(ch.gameObject);
				foreach (Component c in g.comps) c.destroyed = true;
				g.transform.Attach(null);
				g.destroyed = true;
			}
			else if (o is Component c)
			{
				// Destroying a Transform is silently ignored here, while Unity refuses it with a
				// logged error.
				if (c is Transform) return;
				c.destroyed = true;
				c.go.comps.Remove(c);
			}
			else o.destroyed = true;
		}

		internal static void Load(string name)
		{
			if (!layouts.TryGetValue(name, out Action layout))
			{
				Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build.");
				return;
			}
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.par is null && !g.kept) DestroyNow(g);
			Application.level = name;
			inLayout = true;
			try { layout(); } finally { inLayout = false; }
			AwakeAll();
		}

		internal static Collider2D TopCollider(Vector2 p)
		{
			Collider2D best = null;
			foreach (Collider2D k in colliders)
				if (!k.destroyed && k.OverlapPoint(p) && (best is null || k.transform.position.z <= best.transform.position.z)) best = k;
			return best;
		}

		static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void Each(string message)
		{
			int n = behaviours.Count;
			for (int i = 0; i < n; i++) if (behaviours[i].started && Live(behaviours[i])) Call(behaviours[i], message);
		}

		internal static void Frame()
		{
			frame++;
			time += Host.FrameTime;
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (!b.started && b.awoken && Live(b)) { b.started = true; Call(b, "Start"); }
			}
			// Physics steps exactly once per rendered frame, and no FixedUpdate or LateUpdate
			// message is ever sent. Unity runs zero or more fixed steps per frame at its fixed
			// timestep and sends both messages.
			foreach (Rigidbody2D r in all.OfType<Rigidbody2D>().ToArray()) if (!r.destroyed && !r.isKinematic && r.gameObject.activeInHierarchy) r.Move();
			Camera cam = Camera.main;
			Vector2 at = cam != null ? (Vector2)cam.ScreenToWorldPoint(Input.mouse) : (Vector2)Input.mouse;
			if (Input.down) { pressed = TopCollider(at)?.gameObject; Send(pressed, "OnMouseDown"); }
			else if (Input.held && pressed) Send(pressed, "OnMouseDrag");
			if (Input.up && pressed) { Send(pressed, "OnMouseUp"); pressed = null; }
			Each("Update");
			// OnGUI runs once per frame here, before coroutines resume. Unity calls it after
			// rendering, after yield-null coroutines resume, and may call it several times a
			// frame.
			Each("OnGUI");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (Ready(c)) Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation v in invokes.Where(v => v.at <= time + 1e-6).ToArray())
			{
				invokes.Remove(v);
				if (!v.owner.destroyed) Call(v.owner, v.method);
			}
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				AsyncOperation[] ops = loadOps.ToArray();
				pendingLoad = null;
				loadOps.Clear();
				Load(name);
				foreach (AsyncOperation op in ops) op.isDone = true;
			}
			foreach (var d in destroys.Where(d => d.at <= time + 1e-6).ToArray()) { destroys.Remove(d); DestroyNow(d.obj); }
			Input.down = Input.up = false;
			if (!dirty) return;
			dirty = false;
			objects.RemoveAll(o => o.destroyed); all.RemoveAll(o => o.destroyed); behaviours.RemoveAll(o => o.destroyed);
			colliders.RemoveAll(o => o.destroyed); cameras.RemoveAll(o => o.destroyed);
		}
	}
}
