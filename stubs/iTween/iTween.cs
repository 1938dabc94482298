// Stand-in for iTween: each tween is a component on its object that runs over frames, sends its callbacks by name and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only three ease types and one loop type exist here, while iTween also offers many more eases
	/// plus looping and ping-pong loops; a looptype argument is never read.
	/// </summary>
	public enum EaseType { linear, easeInExpo, easeInOutSine }
	public enum LoopType { none }

	string kind;
	Hashtable args;
	float time, delay, elapsed;
	bool started, stopped, local;
	Vector3 from, to;
	Quaternion fromRotation, toRotation;
	float fromValue, toValue;
	EaseType ease;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punchscale", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) if (!tween.stopped) tween.Finish();
	}

	// The *Update calls move a part of the way each frame, so a value set every frame is followed smoothly.
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		float step = Step(Number(args, "time", 1f));
		bool isLocal = Flag(args, "islocal");
		Vector3 goal = (Vector3)args["position"];
		if (isLocal) t.localPosition = Vector3.Lerp(t.localPosition, goal, step);
		else t.position = Vector3.Lerp(t.position, goal, step);
	}

	public static void RotateUpdate(GameObject target, Vector3 rotation, float time)
	{
		Transform t = target.transform;
		t.rotation = Quaternion.Slerp(t.rotation, Quaternion.Euler(rotation), Step(time));
	}

	public static void LookUpdate(GameObject target, Vector3 looktarget, float time)
	{
		Transform t = target.transform;
		Vector3 direction = looktarget - t.position;
		if (direction == Vector3.zero) return;
		t.rotation = Quaternion.Slerp(t.rotation, Quaternion.LookRotation(direction), Step(time));
	}

	static float Step(float time) { return time <= 0f ? 1f : Mathf.Clamp01(Time.deltaTime / time); }

	static float Number(Hashtable args, string key, float fallback)
	{
		object value = args[key];
		return value == null ? fallback : Convert.ToSingle(value);
	}

	static bool Flag(Hashtable args, string key) { return args[key] != null && (bool)args[key]; }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		// A new tween of a kind replaces the one running on the object, as iTween does.
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind && !old.stopped) old.Finish();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = (Hashtable)args.Clone();
		tween.delay = Number(args, "delay", 0f);
		tween.local = Flag(args, "islocal");
		tween.ease = args["easetype"] == null ? EaseType.linear : (EaseType)args["easetype"];
	}

	void Begin()
	{
		Transform t = transform;
		time = Number(args, "time", 1f);
		switch (kind)
		{
			case "move":
				from = local ? t.localPosition : t.position;
				to = (Vector3)args["position"];
				if (args["speed"] != null) time = Vector3.Distance(from, to) / Number(args, "speed", 1f);
				break;
			case "rotate":
				fromRotation = local ? t.localRotation : t.rotation;
				toRotation = Quaternion.Euler((Vector3)args["rotation"]);
				break;
			case "shake":
				from = local ? t.localPosition : t.position;
				to = (Vector3)args["amount"];
				break;
			case "punchscale":
				from = t.localScale;
				to = (Vector3)args["amount"];
				break;
			case "value":
				fromValue = Number(args, "from", 0f);
				toValue = Number(args, "to", 0f);
				break;
		}
		Callback("onstart", "onstarttarget", args["onstartparams"]);
	}

	void Update()
	{
		if (stopped) return;
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		if (!started) { started = true; Begin(); if (stopped) return; }
		elapsed += Time.deltaTime;
		float percent = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
		Apply(percent);
		// Here onupdate is sent only for value tweens, carrying the eased value, whereas iTween
		// sends it every frame for all tween types, with onupdateparams for the others.
		if (kind == "value") Callback("onupdate", "onupdatetarget", Mathf.Lerp(fromValue, toValue, Ease(percent)));
		if (percent < 1f || stopped) return;
		Finish();
		Callback("oncomplete", "oncompletetarget", args["oncompleteparams"]);
	}

	float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.easeInExpo: return p <= 0f ? 0f : Mathf.Pow(2f, 10f * (p - 1f));
			case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * p) - 1f);
			default: return p;
		}
	}

	void Apply(float percent)
	{
		Transform t = transform;
		float e = Ease(percent);
		switch (kind)
		{
			case "move":
				if (local) t.localPosition = Vector3.Lerp(from, to, e); else t.position = Vector3.Lerp(from, to, e);
				break;
			case "rotate":
				if (local) t.localRotation = Quaternion.Slerp(fromRotation, toRotation, e); else t.rotation = Quaternion.Slerp(fromRotation, toRotation, e);
				break;
			case "shake":
				// A random offset within amount that dies down, back at the start at the end.
				float fade = 1f - percent;
				Vector3 offset = percent >= 1f ? Vector3.zero : new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * fade;
				if (local) t.localPosition = from + offset; else t.position = from + offset;
				break;
			case "punchscale":
				// Swells by amount and settles back to the start scale.
				t.localScale = from + to * (Mathf.Sin(Mathf.PI * 2f * percent) * (1f - percent));
				break;
		}
	}

	void Callback(string nameKey, string targetKey, object value)
	{
		string method = args[nameKey] as string;
		if (string.IsNullOrEmpty(method)) return;
		GameObject target = args[targetKey] == null ? gameObject : args[targetKey] as GameObject;
		if (target == null) return;
		target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	void Finish()
	{
		stopped = true;
		Destroy(this);
	}
}
