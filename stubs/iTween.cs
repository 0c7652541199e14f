// A small working replacement for the iTween tweening library, with only what src/ calls: MoveTo,
// RotateTo, ScaleTo, ShakePosition and Stop. Each tween is a component on the tweened object and
// runs on the Host's clock (time or speed, delay, looptype, easetype); when it ends, oncomplete is
// sent to oncompletetarget (by default the tweened object) with oncompleteparams. MoveTo with
// "islocal" true reads and writes localPosition.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInSine, easeOutSine, easeInOutSine }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float time, delay, elapsed;
	bool running, back, local;
	LoopType loop;
	EaseType ease;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "amount", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
		{
			t.enabled = false;
			Destroy(t);
		}
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.local = kind == "position" && Equals(args["islocal"], true);
		t.time = Number(args, "time", 1);
		t.delay = Number(args, "delay", 0);
		// A looptype or easetype passed as a string, which iTween parses by name, falls to none or
		// linear in this stub. A missing easetype also gives linear, where iTween defaults to
		// easeOutExpo.
		t.loop = args["looptype"] is LoopType ? (LoopType)args["looptype"] : LoopType.none;
		t.ease = args["easetype"] is EaseType ? (EaseType)args["easetype"] : EaseType.linear;
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		if (delay > 0 && (delay -= Time.deltaTime) > 0) return;
		if (!running)
		{
			running = true;
			from = kind == "scale" ? transform.localScale : kind == "rotation" ? transform.eulerAngles : local ? transform.localPosition : transform.position;
			object goal = args[kind];
			to = goal is Transform ? ((Transform)goal).position : (Vector3)goal;
			if (args.ContainsKey("speed")) time = Vector3.Distance(from, to) / Number(args, "speed", 1);
		}
		elapsed += Time.deltaTime;
		float p = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
		Apply(back ? 1 - p : p);
		if (p < 1) return;
		elapsed = 0;
		if (loop == LoopType.pingPong) back = !back;
		if (loop != LoopType.none) return;
		Destroy(this);
		enabled = false;
		if (args["oncomplete"] is string)
		{
			GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
			receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}

	void Apply(float p)
	{
		if (kind == "amount")
		{
			Vector3 a = to * (1 - p);
			transform.position = from + new Vector3(UnityEngine.Random.Range(-a.x, a.x), UnityEngine.Random.Range(-a.y, a.y), UnityEngine.Random.Range(-a.z, a.z));
			return;
		}
		Vector3 v = Vector3.LerpUnclamped(from, to, Ease(p));
		if (local) transform.localPosition = v;
		else if (kind == "position") transform.position = v;
		else if (kind == "scale") transform.localScale = v;
		else transform.eulerAngles = v;
	}

	float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.easeInQuad: return p * p;
			case EaseType.easeOutQuad: return 1 - (1 - p) * (1 - p);
			case EaseType.easeInOutQuad: return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
			case EaseType.easeInCubic: return p * p * p;
			case EaseType.easeOutCubic: return 1 - (1 - p) * (1 - p) * (1 - p);
			case EaseType.easeInOutCubic: return p < 0.5f ? 4 * p * p * p : 1 - 4 * (1 - p) * (1 - p) * (1 - p);
			case EaseType.easeInSine: return 1 - (float)Math.Cos(p * Math.PI / 2);
			case EaseType.easeOutSine: return (float)Math.Sin(p * Math.PI / 2);
			case EaseType.easeInOutSine: return (1 - (float)Math.Cos(p * Math.PI)) / 2;
			default: return p;
		}
	}
}
