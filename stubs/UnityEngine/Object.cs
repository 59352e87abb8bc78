// Stands in for the engine's Object base class (null on destroy, Destroy, Instantiate) and its blank asset types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static int serial;
		internal int id = ++serial;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object o) => o is Object b ? this == b : o == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go is null) return;
			if (go.transform.parent is null) go.kept = true;
			else Console.Error.WriteLine("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
		}

		public static Object Instantiate(Object original) => Clone(original, null, null);
		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null)
			{
				Object a = (Object)original.MemberwiseClone();
				a.id = ++serial;
				a.name = original.name + "(Clone)";
				return a;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position ?? src.transform.position;
			copy.transform.rotation = rotation ?? src.transform.rotation;
			// This stub copies every instance field declared below Component, private and
			// non-serialized ones included, and points references into the source tree at their
			// copies; Unity copies only serialized fields.
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(p.Value, Remap(f.GetValue(c), map));
			Engine.AwakeTree(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject n = new GameObject(g.name) { tag = g.tag, active = g.active };
			Transform t = n.transform, s = g.transform;
			t.Attach(parent);
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			map[g] = n;
			map[s] = t;
			foreach (Component c in g.comps) if (!(c is Transform)) map[c] = Engine.Add(n, c.GetType());
			foreach (Transform ch in s.children) CopyTree(ch.gameObject, t, map);
			return n;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a && a.Rank == 1)
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
				return b;
			}
			if (v is IList l && v.GetType().GetConstructor(Type.EmptyTypes) != null)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) n.Add(Remap(x, map));
				return n;
			}
			return v;
		}
	}

	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Material : Object { public Texture mainTexture { get; set; } }

	public class AssetBundle : Object
	{
		internal string[] names = new string[0];
		public string[] GetAllAssetNames() => (string[])names.Clone();
		/// <summary>
		/// This stub returns a new blank asset of type T for each stored name equal to name, on
		/// every call; Unity returns the bundle's loaded asset and its sub-assets.
		/// </summary>
		public T[] LoadAssetWithSubAssets<T>(string name) where T : Object =>
			names.Where(n => n == name).Select(n => { T a = (T)Activator.CreateInstance(typeof(T), true); a.name = System.IO.Path.GetFileNameWithoutExtension(n); return a; }).ToArray();
	}
}
