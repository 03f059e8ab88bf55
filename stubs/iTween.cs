// Stand-in for the iTween package: turns an object's euler angles on the axes a hash names to (or
// from) the given values over "time" seconds.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void RotateTo(GameObject target, Hashtable args) => Tween(target, args, true);
	public static void RotateFrom(GameObject target, Hashtable args) => Tween(target, args, false);

	static void Tween(GameObject target, Hashtable args, bool towards)
	{
		var now = target.transform.eulerAngles;
		var given = new Vector3(Axis(args, "x", now.x), Axis(args, "y", now.y), Axis(args, "z", now.z));
		var tween = target.AddComponent<iTween>();
		tween.from = towards ? now : given;
		tween.to = towards ? given : now;
		tween.time = (float)args["time"];
		target.transform.eulerAngles = tween.from;
	}

	static float Axis(Hashtable args, string axis, float current) => args.ContainsKey(axis) ? (float)args[axis] : current;

	static float Turn(float a, float b, float k)
	{
		float d = ((b - a) % 360 + 540) % 360 - 180;
		return a + d * k;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		// Progress is linear here and hash keys other than x, y, z and time are ignored. iTween
		// itself eases, by easeOutExpo unless told otherwise, and honours keys such as delay.
		float k = Math.Min(1f, elapsed / time);
		transform.eulerAngles = new Vector3(Turn(from.x, to.x, k), Turn(from.y, to.y, k), Turn(from.z, to.z, k));
		if (k >= 1f) Destroy(this);
	}
}
