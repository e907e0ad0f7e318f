// Stand-in for the iTween tweening plug-in: only Hash, MoveTo, ShakePosition and the two eases
// that the game uses. A tween is a component on its target that the stand-in engine updates
// each frame.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInSine, easeInOutSine }

	Hashtable args;
	Vector3 from, to;
	float elapsed, time;
	bool shake, done;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static float Number(Hashtable args, string key, float fallback) =>
		args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;

	/// <summary>Eases the target's position to "position" over "time", then sends "oncomplete".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		foreach (var c in target.components.ToArray()) if (c is iTween t && !t.shake) t.Stop();
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = target.transform.position;
		tween.to = (Vector3)args["position"];
		tween.time = Number(args, "time", 1);
	}

	/// <summary>Moves the target by random offsets within "x" and "y" for "time", then puts it back.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.shake = true;
		tween.from = target.transform.position;
		tween.to = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
		tween.time = Number(args, "time", 1);
	}

	void Stop()
	{
		done = true;
		Destroy(this);
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
		if (shake)
		{
			transform.position = t < 1 ? from + new Vector3(Random.Range(-to.x, to.x), Random.Range(-to.y, to.y), Random.Range(-to.z, to.z)) : from;
		}
		else
		{
			float e = (EaseType)(args["easetype"] ?? EaseType.easeInOutSine) == EaseType.easeInSine
				? 1 - (float)System.Math.Cos(t * System.Math.PI / 2)
				: -0.5f * ((float)System.Math.Cos(System.Math.PI * t) - 1);
			transform.position = from + (to - from) * e;
		}
		if (t < 1) return;
		Stop();
		if (args["oncomplete"] is string message)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}
}
