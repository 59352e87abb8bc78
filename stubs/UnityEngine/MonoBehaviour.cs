// Stands in for the engine's Behaviour, MonoBehaviour, coroutine yield types and the (offline) WWW.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Engine.coroutines) if (ReferenceEquals(c.owner, this) && c.routine == routine) c.done = true;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true;
		}
		public void Invoke(string methodName, float time) =>
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.time + time });
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public class WWW : IDisposable
	{
		/// <summary>
		/// Nothing is fetched. The URL is only recorded in Host.Requests, and the request is always
		/// done at once with a fixed error, empty text and bytes, and no asset bundle. Unity
		/// performs the real download.
		/// </summary>
		public WWW(string url) { Host.Requests.Add("WWW " + url); }
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
		public bool isDone => true;
		public float progress => 1f;
		public string error => "Cannot resolve destination host";
		public string text => "";
		public byte[] bytes => new byte[0];
		public AssetBundle assetBundle => null;
		public void Dispose() { }
	}
}
