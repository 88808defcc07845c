// Replacement for iTween, written from this project's calls: MoveTo, ScaleTo, RotateTo, RotateBy,
// Stop, Pause and Resume, with the keys the scripts pass (read without regard to case). Each tween
// is a component on its object, run in scaled time; a new tween of the same kind replaces the old.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	bool by, paused, stopped, begun;
	float elapsed, delay, time;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args, false); }
	// Amounts are degrees.
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotation", args, true); }

	public static void Stop(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.End(); }
	public static void Pause(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.paused = true; }
	public static void Resume(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.paused = false; }

	static void Launch(GameObject target, string kind, Hashtable args, bool by)
	{
		foreach (iTween old in target.GetComponents<iTween>()) if (old.kind == kind) old.End();
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.by = by;
		t.delay = t.Number("delay", 0);
	}

	void End() { stopped = true; Destroy(this); }

	float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	bool Local { get { return kind == "position" && args["islocal"] is bool b && b; } }

	Vector3 Value
	{
		get { return kind == "scale" ? transform.localScale : kind == "rotation" ? transform.eulerAngles : Local ? transform.localPosition : transform.position; }
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotation") transform.eulerAngles = value;
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		if (stopped || paused) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Value;
			Vector3 v = by ? Vector3.zero : args[kind] is Vector3 whole ? whole : from;
			v = new Vector3(Number("x", v.x), Number("y", v.y), Number("z", v.z));
			// RotateBy adds its amounts here as degrees, while iTween multiplies them by 360 and
			// treats them as turns.
			to = by ? from + v : v;
			time = args.ContainsKey("speed") ? Vector3.Distance(from, to) / Number("speed", 1) : Number("time", 1);
		}
		float t = time > 0 ? (elapsed - delay) / time : 1;
		object loop = args["looptype"];
		if (LoopType.loop.Equals(loop)) t %= 1;
		else if (LoopType.pingPong.Equals(loop)) { t %= 2; if (t > 1) t = 2 - t; }
		else if (t >= 1) { Value = to; End(); return; }
		// Any ease other than linear, including none given, becomes one smoothstep curve here; in
		// iTween, easeInOutBack overshoots its ends and the default ease is easeOutExpo.
		if (!EaseType.linear.Equals(args["easetype"])) t = t * t * (3 - 2 * t);
		Value = from + (to - from) * t;
	}
}
