// Stand-in for iTween (a community tweening script): Hash, MoveTo, ScaleTo and Stop, run on the
// LeanTween stand-in. Own code.
using System.Collections;
using UnityEngine;

public static class iTween
{
	public enum EaseType { linear }
	public enum LoopType { pingPong }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static float TimeOf(Hashtable args) { return args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f; }

	static LTDescr Loop(LTDescr d, Hashtable args)
	{
		if (args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong) d.setLoopPingPong();
		if (args.ContainsKey("easeType")) d.setEase(System.Enum.Parse<LeanTweenType>(((EaseType)args["easeType"]).ToString()));
		return d;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Loop(LeanTween.move(target, (Vector3)args["position"], TimeOf(args)), args);
	}

	/// <summary>Scale is always the local scale.</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Loop(LeanTween.scale(target, (Vector3)args["scale"], TimeOf(args)), args);
	}

	public static void Stop(GameObject target) { LeanTween.cancel(target); }
}
