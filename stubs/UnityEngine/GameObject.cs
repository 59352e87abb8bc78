// Stands in for the engine's GameObject, Component and Transform (hierarchy, activation, components).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool active = true, kept;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			if (name == "Main Camera") tag = "MainCamera";
			transform = (Transform)Engine.Add(this, typeof(Transform));
			Engine.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.par is null || transform.par.gameObject.activeInHierarchy);
		public Scene scene => new Scene(transform.Root().gameObject.kept ? "DontDestroyOnLoad" : Application.loadedLevelName);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Engine.AwakeTree(this);
			else Engine.StopInactive();
		}

		public T GetComponent<T>()
		{
			foreach (Component c in comps) if (c is T t) return t;
			return default(T);
		}
		public Component GetComponent(string type) => comps.FirstOrDefault(c => c.GetType().Name == type);
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType)
		{
			Component c = Engine.Add(this, componentType);
			if (!Engine.inLayout && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component handles is dropped silently here. Unity's SendMessage,
			// with its default option, logs an error when there is no receiver.
			if (value == null) Engine.Send(this, methodName);
			else Engine.Send(this, methodName, value);
		}

		/// <summary>
		/// The name is only compared for equality, so a "/" path is not walked. Unity's
		/// GameObject.Find treats a name containing "/" as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) =>
			Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position
		{
			get { return par is null ? lp : par.TransformPoint(lp); }
			set { lp = par is null ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return par is null ? lr : par.rotation * lr; }
			set { lr = par is null ? value : Inverse(par.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		internal Vector3 lossyScale => par is null ? ls : Scale(par.lossyScale, ls);

		public Transform parent
		{
			get { return par; }
			set
			{
				if (ReferenceEquals(value, par)) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool kept = Root().gameObject.kept;
				Attach(value);
				if (value is null) gameObject.kept = kept;
				position = p;
				rotation = r;
				ls = value is null ? s : Divide(s, value.lossyScale);
				if (gameObject.activeInHierarchy) Engine.AwakeTree(gameObject); else Engine.StopInactive();
			}
		}

		public Transform root => Root();

		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) is null) return null;
			return t;
		}

		public void Rotate(Vector3 eulers) { lr = lr * Quaternion.Euler(eulers); }
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		internal Transform Root() => par is null ? this : par.Root();
		internal void Attach(Transform p)
		{
			par?.children.Remove(this);
			par = p;
			p?.children.Add(this);
		}
		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = lp + lr * Scale(ls, p);
			return par is null ? v : par.TransformPoint(v);
		}
		internal Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 p = par is null ? w : par.InverseTransformPoint(w);
			return Divide(Inverse(lr) * (p - lp), ls);
		}
		static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
		static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 Divide(Vector3 a, Vector3 b) =>
			new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
	}
}
