// Stand-in for iTween: each tween is a component on its target that moves, scales, turns or colours it
// on the engine's simulated time, so destroying the target ends it. Every ease is linear.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Colour }
	enum Mode { To, By, From }

	static readonly string[] axes = { "x", "y", "z" }, channels = { "r", "g", "b", "a" };

	Kind kind;
	Mode mode;
	Dictionary<string, object> args;
	float begin, time;
	bool running;
	float[] from, to;
	Color colour = Color.white;

	public static Hashtable Hash(params object[] pairs) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Mode.To); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Mode.By); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Mode.By); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, Mode.To); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, Mode.From); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, Mode.By); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Colour, Mode.To); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Colour, Mode.To); }

	static void Launch(GameObject target, Hashtable hash, Kind kind, Mode mode) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.mode = mode;
		tween.args = new Dictionary<string, object>();
		foreach (DictionaryEntry e in hash) tween.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		if (tween.args.ContainsKey("alpha")) tween.args["a"] = tween.args["alpha"];
		tween.begin = Time.time + tween.Number("delay", 0);
		// A speed argument is never read, though iTween accepts it in place of time.
		tween.time = tween.Number("time", 1);
	}

	float Number(string key, float missing) {
		object v;
		return args.TryGetValue(key, out v) ? Convert.ToSingle(v) : missing;
	}

	bool Local { get { object v; return args.TryGetValue("islocal", out v) && Convert.ToBoolean(v); } }

	void Update() {
		if (Time.time < begin) return;
		if (!running) {
			running = true;
			from = Read();
			string[] keys = kind == Kind.Colour ? channels : axes;
			to = new float[from.Length];
			for (int i = 0; i < from.Length; i++) {
				float amount = Number(keys[i], float.NaN);
				to[i] = float.IsNaN(amount) ? from[i] : mode == Mode.By ? from[i] + amount * (kind == Kind.Rotate ? 360 : 1) : amount;
			}
			if (mode == Mode.From) Swap();
		}
		float done = time > 0 ? Math.Min(1, (Time.time - begin) / time) : 1;
		float[] now = new float[from.Length];
		for (int i = 0; i < now.Length; i++) now[i] = done >= 1 ? to[i] : from[i] + (to[i] - from[i]) * done;
		Write(now);
		if (done < 1) return;
		object message, receiver;
		if (args.TryGetValue("oncomplete", out message)) {
			// oncompleteparams is not sent with the message, as iTween would send it.
			GameObject target = args.TryGetValue("oncompletetarget", out receiver) ? receiver as GameObject : null;
			(target ?? gameObject).SendMessage(message.ToString());
		}
		// Only pingPong repeats; looptype loop ends after one pass here, where iTween starts it
		// again from the beginning.
		if (args.TryGetValue("looptype", out message) && message.ToString() == "pingPong") {
			Swap();
			begin = Time.time;
		} else Destroy(this);
	}

	void Swap() {
		float[] t = from;
		from = to;
		to = t;
	}

	float[] Read() {
		Vector3 v;
		switch (kind) {
			case Kind.Move: v = Local ? transform.localPosition : transform.position; break;
			case Kind.Scale: v = transform.localScale; break;
			case Kind.Rotate: v = transform.localRotation.eulerAngles; break;
			default:
				Color c = renderer != null ? renderer.material.color : colour;
				return new[] { c.r, c.g, c.b, c.a };
		}
		return new[] { v.x, v.y, v.z };
	}

	void Write(float[] n) {
		Vector3 v = kind == Kind.Colour ? new Vector3() : new Vector3(n[0], n[1], n[2]);
		switch (kind) {
			case Kind.Move:
				if (Local) transform.localPosition = v;
				else transform.position = v;
				break;
			case Kind.Scale: transform.localScale = v; break;
			case Kind.Rotate: transform.localRotation.eulerAngles = v; break;
			default:
				colour = new Color(n[0], n[1], n[2], n[3]);
				if (renderer != null) renderer.material.color = colour;
				break;
		}
	}
}
