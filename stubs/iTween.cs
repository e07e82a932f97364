// A small replacement for the iTween tween library (not iTween itself): the calls that the game
// makes. A tween is a component on the moved object that moves or scales it linearly over the frames.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, loop, pingPong }

	bool scale, local;
	Vector3 from, to;
	float time, elapsed;
	LoopType loop;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Begin(target, args, false); }
	public static void MoveTo (GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void ScaleTo (GameObject target, Hashtable args) { Begin(target, args, true); }
	public static void ScaleTo (GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

	public static void Stop (GameObject target) {
		foreach (iTween t in target.components.OfType<iTween>().ToArray()) Destroy(t);
	}

	static void Begin (GameObject target, Hashtable args, bool scale) {
		iTween t = target.AddComponent<iTween>();
		t.scale = scale;
		t.local = (bool?)args["islocal"] == true;
		t.from = t.Value;
		t.to = (Vector3)args[scale ? "scale" : "position"];
		t.time = Convert.ToSingle(args["time"]);
		t.loop = (LoopType?)args["looptype"] ?? LoopType.none;
		t.oncomplete = (string)args["oncomplete"];
		t.oncompletetarget = (GameObject)args["oncompletetarget"] ?? target;
	}

	Vector3 Value {
		get { return scale ? transform.localScale : local ? transform.localPosition : transform.position; }
		set {
			if (scale) transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < time) {
			Value = from + (to - from) * (elapsed / time);
			return;
		}
		Value = to;
		if (loop == LoopType.pingPong) (from, to) = (to, from);
		if (loop != LoopType.none) {
			elapsed = 0;
			return;
		}
		Destroy(this);
		if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
	}
}
