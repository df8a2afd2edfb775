// Stand-in for LeanTween (an asset-store tweening package): the calls the game makes, tweening
// positions, rotations, scales and colours frame by frame on the stand-in engine. Own code.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInSine, easeOutSine, easeInOutSine,
	easeInBack, easeOutBack, once, clamp, pingPong
}

public class LTDescr
{
	internal GameObject target;
	internal Action<float> apply;
	bool reverse;
	internal float time, passed;
	internal LeanTweenType ease = LeanTweenType.linear, loop = LeanTweenType.once;
	internal int loopCount;
	internal bool useEstimatedTime, done;
	Action onComplete;
	Action<object> onCompleteObject;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
	public LTDescr setOnComplete(Action<object> action) { onCompleteObject = action; return this; }
	public LTDescr setLoopPingPong() { loop = LeanTweenType.pingPong; return this; }
	public LTDescr setLoopClamp() { loop = LeanTweenType.clamp; return this; }
	/// <summary>Legs to run before stopping; 0 or less loops forever.</summary>
	public LTDescr setLoopCount(int count) { loopCount = count; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimated) { useEstimatedTime = useEstimated; return this; }

	internal void Tick()
	{
		if (!target) { done = true; return; }
		passed += useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = time <= 0 ? 1f : Mathf.Clamp01(passed / time);
		float k = Ease(ease, t);
		apply(reverse ? 1f - k : k);
		if (t < 1f) return;
		if (loop == LeanTweenType.once || (loopCount > 0 && --loopCount == 0))
		{
			done = true;
			if (onComplete != null) onComplete();
			if (onCompleteObject != null) onCompleteObject(null);
			return;
		}
		passed = 0;
		if (loop == LeanTweenType.pingPong) reverse = !reverse;
	}

	static float Ease(LeanTweenType e, float t)
	{
		const float s = 1.70158f;
		switch (e)
		{
			case LeanTweenType.easeInQuad: return t * t;
			case LeanTweenType.easeOutQuad: return t * (2f - t);
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case LeanTweenType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case LeanTweenType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
			case LeanTweenType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
			case LeanTweenType.easeInBack: return t * t * ((s + 1f) * t - s);
			case LeanTweenType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
			default: return t;
		}
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LeanTween()
	{
		Host.Tickers.Add(Update);
		Host.Cleared += () => tweens.Clear();
	}

	static void Update()
	{
		foreach (LTDescr d in tweens.ToArray()) d.Tick();
		tweens.RemoveAll(d => d.done);
	}

	static LTDescr Add(GameObject go, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
	{
		LTDescr d = new LTDescr { target = go, time = time, apply = k => apply(from + (to - from) * k) };
		tweens.Add(d);
		return d;
	}

	public static bool isTweening(GameObject go) { return tweens.Exists(d => d.target == go && !d.done); }
	public static void cancel(GameObject go) { tweens.RemoveAll(d => d.target == go); }

	public static LTDescr move(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, t.position, to, time, v => t.position = v);
	}
	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, t.localPosition, to, time, v => t.localPosition = v);
	}
	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, new Vector3(t.localPosition.x, 0, 0), new Vector3(to, 0, 0), time, v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z));
	}
	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, new Vector3(0, t.localPosition.y, 0), new Vector3(0, to, 0), time, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z));
	}
	public static LTDescr rotate(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, t.eulerAngles, to, time, v => t.eulerAngles = v);
	}
	public static LTDescr rotateY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		Vector3 e = t.eulerAngles;
		return Add(go, new Vector3(0, e.y, 0), new Vector3(0, to, 0), time, v => t.eulerAngles = new Vector3(e.x, v.y, e.z));
	}
	public static LTDescr rotateZ(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		Vector3 e = t.eulerAngles;
		return Add(go, new Vector3(0, 0, e.z), new Vector3(0, 0, to), time, v => t.eulerAngles = new Vector3(e.x, e.y, v.z));
	}
	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		return Add(go, t.localScale, to, time, v => t.localScale = v);
	}
	public static LTDescr scaleX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return Add(go, new Vector3(t.localScale.x, 0, 0), new Vector3(to, 0, 0), time, v => t.localScale = new Vector3(v.x, t.localScale.y, t.localScale.z));
	}
	public static LTDescr value(GameObject go, Action<Color> callOnUpdate, Color from, Color to, float time)
	{
		LTDescr d = new LTDescr { target = go, time = time, apply = k => callOnUpdate(new Color(
			from.r + (to.r - from.r) * k, from.g + (to.g - from.g) * k, from.b + (to.b - from.b) * k, from.a + (to.a - from.a) * k)) };
		tweens.Add(d);
		return d;
	}
}
