// Replacement for iTween, written from the calls in src/: MoveTo moves a GameObject's "x" and/or "y",
// world or "islocal", over "time" seconds of game time (linear, whatever the "easetype"), then sends
// "oncomplete" to "oncompletetarget". The camera fades are plain: there is no renderer.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from, to;
	bool local;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// A new move replaces the one that the object is making.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		var running = target.GetComponent<iTween>();
		if (running != null) Destroy(running);
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.local = args["islocal"] is bool local && local;
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = new Vector3(Value(args, "x", tween.from.x), Value(args, "y", tween.from.y), tween.from.z);
		tween.time = Value(args, "time", 1);
	}

	static float Value(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(1, elapsed / time) : 1;
		if (local) transform.localPosition = from + (to - from) * t;
		else transform.position = from + (to - from) * t;
		if (t < 1) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage((string)args["oncomplete"]);
	}

	public static void CameraFadeAdd() { }
	public static void CameraFadeFrom(float amount, float time) { }
	public static void CameraFadeTo(float amount, float time) { }
}
