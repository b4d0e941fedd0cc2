// Working replacement for the iTween plug-in (not iTween's code), written from the game's calls: a
// component on the object it moves, scales or rotates over game time; keys match whatever their case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutCirc }
	public enum LoopType { none, pingPong }

	enum Kind { Move, Scale, Rotate }

	Kind kind;
	bool local, forward = true;
	Vector3 from, to;
	float time, elapsed;
	EaseType ease;
	LoopType loop;
	string oncomplete;
	GameObject oncompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Rotate);

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
			Destroy(t);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.local = args["islocal"] is bool b && b;
		t.from = t.Value();
		t.to = t.from;
		if (args.ContainsKey("x")) t.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) t.to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) t.to.z = Convert.ToSingle(args["z"]);
		t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"])
			: args.ContainsKey("speed") ? Vector3.Distance(t.from, t.to) / Convert.ToSingle(args["speed"]) : 1;
		// Without an easetype this stub runs linear, while iTween's default is easeOutExpo.
		t.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
		t.loop = args["looptype"] is LoopType l ? l : LoopType.none;
		t.oncomplete = args["oncomplete"] as string;
		t.oncompleteTarget = args["oncompletetarget"] as GameObject ?? target;
		Host.tweens.Add(t.Step);
	}

	Vector3 Value() => kind == Kind.Scale ? transform.localScale
		: kind == Kind.Rotate ? transform.rotation.eulerAngles
		: local ? transform.localPosition : transform.position;

	bool Step()
	{
		if (this == null) return false;
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		float k = ease == EaseType.easeOutCirc ? (float)Math.Sqrt(1 - (t - 1) * (t - 1)) : t;
		Vector3 v = forward ? Vector3.Lerp(from, to, k) : Vector3.Lerp(to, from, k);
		if (kind == Kind.Scale) transform.localScale = v;
		else if (kind == Kind.Rotate) transform.rotation = Quaternion.Euler(v.x, v.y, v.z);
		else if (local) transform.localPosition = v;
		else transform.position = v;
		if (t < 1) return true;
		if (loop == LoopType.pingPong)
		{
			forward = !forward;
			elapsed = 0;
			return true;
		}
		Destroy(this);
		if (!string.IsNullOrEmpty(oncomplete)) oncompleteTarget.SendMessage(oncomplete);
		return false;
	}
}
