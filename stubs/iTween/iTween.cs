// Stand-in for the iTween tween library: moves, rotations and scales run over the frames on the
// target, then the target gets oncomplete. Amounts for RotateBy are whole turns.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutQuad, easeOutElastic }

	string kind;
	Hashtable args;
	bool isLocal, running;
	float delay, time, elapsed, done;
	Vector3 from, to;
	EaseType ease;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "MoveBy", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "RotateTo", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "RotateBy", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }

	/// <summary>
	/// Keys such as looptype and onstart are never read here, while real iTween acts on them.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		// Each call adds another component alongside any running tween; real iTween stops an older
		// tween of the same kind on that target.
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.isLocal = args.Contains("islocal") && (bool)args["islocal"];
		tween.delay = Number(args, "delay", 0);
		object easeType = args["easetype"] ?? args["easeType"];
		// With no ease given this falls back to easeOutQuad; real iTween defaults to easeOutExpo.
		tween.ease = easeType == null ? EaseType.easeOutQuad : easeType is EaseType ? (EaseType)easeType : (EaseType)Enum.Parse(typeof(EaseType), easeType.ToString());
	}

	static float Number(Hashtable args, string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }

	static Vector3 Replace(Vector3 v, Hashtable args)
	{
		if (args.Contains("position")) v = (Vector3)args["position"];
		return new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z));
	}

	void Begin()
	{
		running = true;
		switch (kind)
		{
			case "MoveTo": from = isLocal ? transform.localPosition : transform.position; to = Replace(from, args); break;
			case "MoveBy": from = Vector3.zero; to = Replace(Vector3.zero, args); break;
			case "RotateTo":
				from = isLocal ? transform.localEulerAngles : transform.eulerAngles;
				Vector3 end = Replace(from, args);
				to = new Vector3(Mathf.LerpAngle(from.x, end.x, 1), Mathf.LerpAngle(from.y, end.y, 1), Mathf.LerpAngle(from.z, end.z, 1));
				break;
			case "RotateBy": from = Vector3.zero; to = Replace(Vector3.zero, args) * 360; break;
			default: from = transform.localScale; to = Replace(from, args); break;
		}
		time = args.Contains("speed") ? Vector3.Distance(from, to) / Number(args, "speed", 1) : Number(args, "time", 1);
	}

	float Ease(float t)
	{
		if (ease == EaseType.linear) return t;
		if (ease == EaseType.easeOutQuad) return -t * (t - 2);
		if (t <= 0 || t >= 1) return t;
		return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3) + 1);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) Begin();
		float t = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		float e = t >= 1 ? 1 : Ease(t);
		Vector3 v = from + (to - from) * e;
		switch (kind)
		{
			case "MoveTo": if (isLocal) transform.localPosition = v; else transform.position = v; break;
			case "MoveBy": transform.Translate(to * (e - done)); done = e; break;
			case "RotateTo": if (isLocal) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
			case "RotateBy": transform.Rotate(to * (e - done)); done = e; break;
			default: transform.localScale = v; break;
		}
		if (t < 1) return;
		Destroy(this);
		if (args.Contains("oncomplete"))
		{
			GameObject target = (GameObject)args["oncompletetarget"] ?? gameObject;
			target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}
}
