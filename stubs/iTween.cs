// Stand-in for the iTween tweening library (outside code, not to be had here): the called members
// only, written from their callers. A tween moves its value over scaled time and calls back with
// SendMessage; keys are case-insensitive and numbers may be int, float or double.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every launched tween in one static list that moves forward only when Tick is called with a
/// time step, unlike iTween, which runs each tween from a component's own update. Clear empties
/// that list.
/// </summary>
public class iTween
{
	public enum EaseType { linear, easeOutQuad, spring, easeOutBounce }
	public enum LoopType { none, pingPong }

	enum Kind { Value, Move, Scale, Punch }

	class Tween
	{
		public Kind kind;
		public GameObject target;
		public Hashtable args;
		public float delay, time, elapsed;
		public bool started, local, pingPong;
		public Vector3 from, to;
		public EaseType ease;
	}

	static readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// An odd trailing argument is dropped without notice here, while iTween logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(Kind.Value, target, args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(Kind.Move, target, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(Kind.Scale, target, args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(Kind.Punch, target, args); }
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Tween t = Launch(Kind.Move, target, args);
		t.started = true;
		t.to = Position(t);
		t.from = Pick(args, t.to);
		SetPosition(t, t.from);
	}
	public static void Stop(GameObject target) { tweens.RemoveAll(t => t.target == target); }
	internal static void Clear() { tweens.Clear(); }

	static float Num(Hashtable args, string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	static Vector3 Pick(Hashtable args, Vector3 v)
	{
		if (args.ContainsKey("scale"))
			return (Vector3)args["scale"];
		return new Vector3(Num(args, "x", v.x), Num(args, "y", v.y), Num(args, "z", v.z));
	}

	static Tween Launch(Kind kind, GameObject target, Hashtable args)
	{
		// A missing easetype falls back to easeOutQuad here, while iTween's default is
		// easeOutExpo.
		Tween t = new Tween { kind = kind, target = target, args = args, delay = Num(args, "delay", 0), time = Num(args, "time", 1),
			local = args.ContainsKey("islocal") && (bool)args["islocal"], ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutQuad,
			pingPong = args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong };
		tweens.Add(t);
		return t;
	}

	static Vector3 Position(Tween t) { return t.local ? t.target.transform.localPosition : t.target.transform.position; }
	static void SetPosition(Tween t, Vector3 p)
	{
		if (t.local)
			t.target.transform.localPosition = p;
		else
			t.target.transform.position = p;
	}

	static float Ease(EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.spring: return 1 - (1 - t) * (1 - t) * Mathf.Cos(t * Mathf.PI * 3);
			case EaseType.easeOutBounce: return 1 - Math.Abs(Mathf.Cos(t * Mathf.PI * 2.5f)) * (1 - t) * (1 - t);
			default: return t * (2 - t);
		}
	}

	internal static void Tick(float dt)
	{
		foreach (Tween t in tweens.ToArray())
		{
			if (!t.target)
			{
				tweens.Remove(t);
				continue;
			}
			if (t.delay > 0)
			{
				t.delay -= dt;
				if (t.delay > 0)
					continue;
				dt = -t.delay;
			}
			if (!t.started)
			{
				t.started = true;
				if (t.kind == Kind.Value)
				{
					t.from = new Vector3(Num(t.args, "from", 0), 0);
					t.to = new Vector3(Num(t.args, "to", 0), 0);
				}
				else if (t.kind == Kind.Move)
				{
					t.from = Position(t);
					t.to = Pick(t.args, t.from);
				}
				else
				{
					t.from = t.target.transform.localScale;
					t.to = t.kind == Kind.Scale ? Pick(t.args, t.from) : new Vector3(Num(t.args, "x", 0), Num(t.args, "y", 0), Num(t.args, "z", 0));
				}
			}
			t.elapsed += dt;
			float p = t.time > 0 ? Mathf.Clamp01(t.elapsed / t.time) : 1;
			Apply(t, p);
			if (p < 1)
				continue;
			if (t.pingPong)
			{
				Vector3 f = t.from;
				t.from = t.to;
				t.to = f;
				t.elapsed = 0;
				continue;
			}
			tweens.Remove(t);
			if (t.args.ContainsKey("oncomplete"))
				((GameObject)(t.args["oncompletetarget"] ?? t.target)).SendMessage((string)t.args["oncomplete"]);
		}
	}

	static void Apply(Tween t, float p)
	{
		float e = Ease(t.ease, p);
		Vector3 v = t.from + (t.to - t.from) * e;
		if (t.kind == Kind.Value)
		{
			if (t.args.ContainsKey("onupdate"))
				((GameObject)(t.args["onupdatetarget"] ?? t.target)).SendMessage((string)t.args["onupdate"], v.x);
		}
		else if (t.kind == Kind.Move)
			SetPosition(t, v);
		else if (t.kind == Kind.Scale)
			t.target.transform.localScale = v;
		else
			t.target.transform.localScale = t.from + t.to * (Mathf.Sin(p * Mathf.PI * 4) * (1 - p));
	}
}
