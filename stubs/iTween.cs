// Stand-in for the iTween tweening library: MoveTo, ScaleTo and FadeTo as the game's scripts call
// them. Each tween is a component on the tweened object that the engine stand-in's player loop
// updates; every tween runs linearly.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool begun;
	Vector3 from, to;

	/// <summary>Name and value pairs; names match ignoring case.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>x and y, of the local position where islocal is true, else of the world position.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	/// <summary>The alpha of the object's renderers and its children's.</summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	/// <summary>A new tween replaces the object's running one of the same kind; time 0 with no delay applies at once.</summary>
	static void Launch(GameObject target, string kind, Hashtable args) {
		foreach (iTween running in target.GetComponents<iTween>()) if (running.kind == kind) Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
		if (tween.delay <= 0) tween.Advance(0);
	}

	static float Number(Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update () {
		if (begun) Advance(Time.deltaTime);
		else if ((delay -= Time.deltaTime) <= 0) Advance(-delay);
	}

	void Advance(float seconds) {
		if (!begun) {
			begun = true;
			from = Current();
			to = kind == "fade" ? new Vector3(Number(args, "alpha", from.x), 0, 0) : new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), from.z);
		}
		elapsed += seconds;
		bool pingPong = Equals(args["looptype"], LoopType.pingPong);
		float part = time <= 0 ? 1 : elapsed / time;
		if (pingPong) part = 1 - Math.Abs(part % 2 - 1);
		Apply(from + (to - from) * Math.Min(part, 1));
		if (pingPong || part < 1) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete")) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"]);
	}

	bool Local() { return Equals(args["islocal"], true); }

	Vector3 Current() {
		if (kind == "scale") return transform.localScale;
		if (kind == "move") return Local() ? transform.localPosition : transform.position;
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		return new Vector3(renderers.Length > 0 ? renderers[0].material.color.a : 1, 0, 0);
	}

	void Apply(Vector3 value) {
		if (kind == "scale") transform.localScale = value;
		else if (kind == "move" && Local()) transform.localPosition = value;
		else if (kind == "move") transform.position = value;
		else foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>()) r.material.color.a = value.x;
	}
}
