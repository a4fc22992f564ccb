// Stand-in for iTween: a small working replacement written from this game's calls, not iTween
// itself. Each tween is a component on the object it changes, run by the engine stand-in's frames;
// it takes its start value when its delay ends. Then, as in iTween, it gives way to a running tween
// of the same kind with the same arguments, and stops one with other arguments.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static GameObject cameraFade;
	static float cameraFadeAlpha;

	Func<Vector3> get;
	Action<Vector3> set;
	Func<Vector3, Vector3> end;
	Vector3 from, to;
	float time, delay, elapsed;
	bool running;
	string kind;
	Hashtable args;
	string easeType, loopType, onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch("move", target, args, () => t.position, v => t.position = v, v => Axes(v, args));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch("scale", target, args, () => t.localScale, v => t.localScale = v, v => Axes(v, args));
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time)
	{
		Transform t = target.transform;
		Launch("rotate", target, Hash("amount", amount, "time", time), () => t.eulerAngles, v => t.eulerAngles = v, v => v + amount);
	}

	// A full-screen fade object in the scene, its alpha starting at 0.
	public static GameObject CameraFadeAdd()
	{
		if (!cameraFade)
		{
			cameraFade = new GameObject("iTween Camera Fade");
			cameraFadeAlpha = 0f;
		}
		return cameraFade;
	}

	public static void CameraFadeTo(Hashtable args)
	{
		if (!cameraFade)
			return;
		float amount = Convert.ToSingle(args["amount"]);
		Launch("fade", cameraFade, args, () => new Vector3(cameraFadeAlpha, 0f, 0f), v => cameraFadeAlpha = v.x, v => new Vector3(amount, 0f, 0f));
	}

	public static void CameraFadeDestroy()
	{
		if (cameraFade)
			Destroy(cameraFade);
	}

	// Only the axes named change.
	static Vector3 Axes(Vector3 v, Hashtable args)
	{
		if (args.Contains("x"))
			v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y"))
			v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z"))
			v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static void Launch(string kind, GameObject target, Hashtable args, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.get = get;
		tween.set = set;
		tween.end = end;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.easeType = args["easeType"] as string;
		tween.loopType = args["loopType"] as string;
		tween.onComplete = args["onComplete"] as string;
		tween.onCompleteTarget = args["onCompleteTarget"] as GameObject ?? target;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!running)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				iTween other = component as iTween;
				if (other == null || other == this || !other.running || other.kind != kind)
					continue;
				if (Same(other.args, args))
				{
					Kill();
					return;
				}
				other.Kill();
			}
			from = get();
			to = end(from);
			running = true;
		}
		float step = time > 0f ? (elapsed - delay) / time : 1f;
		if (loopType == "pingpong")
		{
			step %= 2f;
			set(Vector3.Lerp(from, to, Ease(step > 1f ? 2f - step : step)));
		}
		else if (step < 1f)
			set(Vector3.Lerp(from, to, Ease(step)));
		else
		{
			set(to);
			Destroy(this);
			if (onComplete != null)
				onCompleteTarget.SendMessage(onComplete);
		}
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (object key in a.Keys)
			if (!b.Contains(key) || !Equals(a[key], b[key]))
				return false;
		return true;
	}

	// easeInOutExpo is the only curve the game names; any other runs straight.
	float Ease(float t)
	{
		if (easeType != "easeInOutExpo")
			return t;
		t *= 2f;
		if (t < 1f)
			return 0.5f * MathF.Pow(2f, 10f * (t - 1f));
		return 0.5f * (2f - MathF.Pow(2f, -10f * (t - 1f)));
	}
}
