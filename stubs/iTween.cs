// A small working replacement for the iTween tweening library, written for this project from the
// calls that the game's scripts make. Each tween is a component on the tweened object: it waits out
// its delay, then over its time moves, fades, scales or shakes the object, with linear easing
// whatever easetype is asked for, ends exactly on its target and sends its oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutSine, linear, easeInOutElastic }

	string kind;
	Hashtable args;
	bool done, begun;
	float elapsed;
	Vector3 from, to;
	Quaternion rest;

	/// <summary>
	/// Keys in any letter case; numbers as int, float or double.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shakePosition", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "shakeRotation", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.End();
	}

	/// <summary>
	/// A call identical to a tween that the object already has is dropped; any other waits out its
	/// delay, then replaces the running tween of the same kind.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween other in target.GetComponents<iTween>())
			if (!other.done && other.kind == kind && Same(other.args, args))
				return;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key]))
				return false;
		return true;
	}

	void End()
	{
		done = true;
		Destroy(this);
	}

	float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
	bool Flag(string key) { return args.ContainsKey(key) && (bool)args[key]; }

	void Update()
	{
		if (done)
			return;
		elapsed += Flag("ignoretimescale") ? Time.unscaledDeltaTime : Time.deltaTime;
		float delay = Number("delay", 0f), time = Number("time", 1f);
		if (elapsed < delay)
			return;
		if (!begun)
			Begin();
		float t = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
		Apply(t);
		if (t < 1f)
			return;
		End();
		if (args.ContainsKey("oncomplete"))
			(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage((string)args["oncomplete"]);
	}

	void Begin()
	{
		foreach (iTween other in gameObject.GetComponents<iTween>())
			if (other != this && other.begun && !other.done && other.kind == kind)
				other.End();
		begun = true;
		rest = transform.localRotation;
		if (kind == "move")
			from = Flag("islocal") ? transform.localPosition : transform.position;
		else if (kind == "scale")
			from = transform.localScale;
		else if (kind == "fade")
			from = new Vector3(Alpha(null), 0f, 0f);
		else
			from = transform.position;
		to = kind == "fade" ? new Vector3(Number("alpha", 0f), 0f, 0f)
			: kind.StartsWith("shake") ? new Vector3(Number("x", 0f), Number("y", 0f), Number("z", 0f))
			: new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
	}

	void Apply(float t)
	{
		Vector3 v = from + (to - from) * t;
		if (kind == "move" && Flag("islocal"))
			transform.localPosition = v;
		else if (kind == "move")
			transform.position = v;
		else if (kind == "scale")
			transform.localScale = v;
		else if (kind == "fade")
			Alpha(v.x);
		else if (kind == "shakePosition")
			transform.position = from + Shake(t);
		else
		{
			Vector3 shake = Shake(t);
			transform.localRotation = rest * Quaternion.Euler(shake.x, shake.y, shake.z);
		}
	}

	/// <summary>
	/// A random offset within the shake's amount, shrinking to nothing at the end.
	/// </summary>
	Vector3 Shake(float t)
	{
		if (t >= 1f)
			return Vector3.zero;
		return new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * (1f - t);
	}

	/// <summary>
	/// The alpha of the object's GUITexture or GUIText colour, set when a value is given.
	/// </summary>
	float Alpha(float? value)
	{
		GUITexture picture = GetComponent<GUITexture>();
		GUIText text = GetComponent<GUIText>();
		if (value.HasValue && picture)
			picture.color.a = value.Value;
		if (value.HasValue && text)
			text.color.a = value.Value;
		return picture ? picture.color.a : text ? text.color.a : 1f;
	}
}
