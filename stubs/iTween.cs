// Stand-in for the iTween tween plug-in: moveTo only. It moves the object's x, y and z (those given)
// in a straight line toward the values over "time" seconds, then removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Vector3 from;
	float start;
	float duration;

	public static void moveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = target.transform.position;
		tween.start = Time.time;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
	}

	float Axis(string key, float from, float k)
	{
		return args.ContainsKey(key) ? from + (Convert.ToSingle(args[key]) - from) * k : float.NaN;
	}

	public void Update()
	{
		float k = duration <= 0 ? 1 : Mathf.Clamp((Time.time - start) / duration, 0, 1);
		Vector3 p = transform.position;
		float x = Axis("x", from.x, k), y = Axis("y", from.y, k), z = Axis("z", from.z, k);
		if (!float.IsNaN(x)) p.x = x;
		if (!float.IsNaN(y)) p.y = y;
		if (!float.IsNaN(z)) p.z = z;
		transform.position = p;
		if (k >= 1) Destroy(this);
	}
}
