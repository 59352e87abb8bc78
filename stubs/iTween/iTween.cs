// Stands in for the iTween tween plug-in: move, scale, rotate, fade and value tweens run as a component on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	string kind;
	float delay, time, elapsed;
	bool started, done, isFloat;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			object v = args[i + 1];
			if (v is int) v = (float)(int)v;
			else if (v is double) v = (float)(double)v;
			h[((string)args[i]).ToLower()] = v;
		}
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", time)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }

	public static void FadeTo(GameObject target, Hashtable args)
	{
		if (WithChildren(args))
			foreach (Transform child in target.transform)
			{
				Hashtable copy = (Hashtable)args.Clone();
				copy["ischild"] = true;
				FadeTo(child.gameObject, copy);
			}
		Launch(target, args, "fade");
	}

	public static void FadeUpdate(GameObject target, Hashtable args)
	{
		float t = Get(args, "time", 1f), alpha = Get(args, "alpha", 0f);
		SpriteRenderer sr = target.GetComponent<SpriteRenderer>();
		if (sr != null)
		{
			Color c = sr.color;
			c.a = t > 0f ? Mathf.Lerp(c.a, alpha, Time.deltaTime / (t * 0.05f)) : alpha;
			sr.color = c;
		}
		if (WithChildren(args))
			foreach (Transform child in target.transform) FadeUpdate(child.gameObject, args);
	}

	static bool WithChildren(Hashtable args) { return !args.Contains("includechildren") || (bool)args["includechildren"]; }

	static float Get(Hashtable args, string key, float value) { return args.Contains(key) ? (float)args[key] : value; }

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
		tween.delay = Get(args, "delay", 0f);
		tween.time = Get(args, "time", 1f);
	}

	void Update()
	{
		if (done) return;
		if (!started)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			Begin();
		}
		else elapsed += Time.deltaTime;
		float t = time > 0f ? elapsed / time : 1f;
		Vector3 v = t >= 1f ? to : from + (to - from) * Ease(t);
		Transform tr = transform;
		if (kind == "move") tr.position = v;
		else if (kind == "scale") tr.localScale = v;
		else if (kind == "rotate") tr.eulerAngles = v;
		else if (kind == "fade")
		{
			// This stub fades only a SpriteRenderer's alpha, and a target without one does not
			// change; the real iTween fades the renderer's material colour.
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (sr != null) { Color c = sr.color; c.a = v.x; sr.color = c; }
		}
		else Send("onupdate", isFloat ? (object)v.x : v);
		if (t < 1f) return;
		done = true;
		Destroy(this);
		Send("oncomplete", args["oncompleteparams"]);
	}

	void Begin()
	{
		started = true;
		Transform tr = transform;
		if (kind == "move") from = tr.position;
		else if (kind == "scale") from = tr.localScale;
		else if (kind == "rotate") from = tr.eulerAngles;
		if (kind == "move" || kind == "scale" || kind == "rotate")
			to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
		if (kind == "rotate")
			from = to - new Vector3(Mathf.DeltaAngle(from.x, to.x), Mathf.DeltaAngle(from.y, to.y), Mathf.DeltaAngle(from.z, to.z));
		if (kind == "fade")
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			from = new Vector3(sr != null ? sr.color.a : 0f, 0f, 0f);
			to = new Vector3(Get(args, "alpha", 0f), 0f, 0f);
		}
		if (kind == "value")
		{
			isFloat = !(args["from"] is Vector3);
			from = isFloat ? new Vector3((float)args["from"], 0f, 0f) : (Vector3)args["from"];
			to = isFloat ? new Vector3((float)args["to"], 0f, 0f) : (Vector3)args["to"];
		}
		if (args.Contains("speed")) time = Vector3.Distance(from, to) / (float)args["speed"];
		if (kind != "value")
			foreach (iTween other in GetComponents<iTween>())
				if (other != this && other.kind == kind && other.started && !other.done) { other.done = true; Destroy(other); }
	}

	float Ease(float t)
	{
		string ease = args.Contains("easetype") ? ((string)args["easetype"]).ToLower() : "";
		if (ease == "linear") return t;
		if (ease == "easeoutcubic") { t = 1f - t; return 1f - t * t * t; }
		// This stub tells apart only linear and easeOutCubic. Any other ease type, or none, runs
		// as the exponential ease-out that the real iTween uses only as its default.
		return 1f - (float)Math.Pow(2, -10 * t);
	}

	void Send(string key, object value)
	{
		if (!args.Contains(key) || args.Contains("ischild")) return;
		GameObject target = args[key + "target"] as GameObject ?? gameObject;
		target.SendMessage((string)args[key], value);
	}
}
