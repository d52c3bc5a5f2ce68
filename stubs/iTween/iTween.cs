// Stand-in for iTween: tweens of position, rotation and plain values over game time, each a
// component on its target that the engine stand-in updates every frame. It is not iTween; it holds
// only what the game calls. Tweens are linear and end exactly on their target; a new tween of the
// same kind on an object replaces the running one. Hash keys match in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind, onupdate;
	bool local;
	float time, elapsed, fromValue, toValue;
	Vector3 from, to;
	Quaternion fromRotation, toRotation;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "move", args);
		t.local = args["islocal"] is bool b && b;
		t.from = t.local ? target.transform.localPosition : target.transform.position;
		t.to = (Vector3)args["position"];
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		iTween t = Launch(target, "rotate", Hash("time", time));
		t.fromRotation = target.transform.rotation;
		t.toRotation = Quaternion.Euler(rotation);
	}

	/// <summary>Sends the "onupdate" method the current value each frame.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "value", args);
		t.fromValue = Convert.ToSingle(args["from"]);
		t.toValue = Convert.ToSingle(args["to"]);
		t.onupdate = (string)args["onupdate"];
	}

	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween old && old.kind == kind)
			{
				old.enabled = false;
				Destroy(old);
			}
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.time = args["time"] == null ? 1 : Convert.ToSingle(args["time"]);
		return t;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float f = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		if (f >= 1)
		{
			enabled = false;
			Destroy(this);
		}
		if (kind == "move")
		{
			Vector3 p = f >= 1 ? to : from + (to - from) * f;
			if (local) transform.localPosition = p;
			else transform.position = p;
		}
		else if (kind == "rotate")
			transform.rotation = f >= 1 ? toRotation : Quaternion.Lerp(fromRotation, toRotation, f);
		else
			gameObject.SendMessage(onupdate, f >= 1 ? toValue : fromValue + (toValue - fromValue) * f);
	}
}
