// Stand-in for LeanTween (an asset-store tweening package): the calls the game makes, tweening
// positions, rotations, scales and colours frame by frame on the stand-in engine. Own code.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	notUsed, linear, easeInOutSine, easeOutBack, once, clamp, pingPong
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
			// Real LeanTween passes the value set by setOnCompleteParam here; this stub has no
			// such setter and always passes null.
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
			case LeanTweenType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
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

	/// <summary>
	/// Tweens the axes that `axes` marks of one vector of the object's transform, from their values
	/// now to `to`; the other axes keep their live values.
	/// </summary>
	static LTDescr Add(GameObject go, Func<Transform, Vector3> get, Action<Transform, Vector3> set, Vector3 to, Vector3 axes, float time)
	{
		Transform t = go.transform;
		Vector3 from = get(t);
		LTDescr d = new LTDescr { target = go, time = time, apply = k =>
		{
			Vector3 now = get(t), v = from + (to - from) * k;
			set(t, new Vector3(axes.x != 0 ? v.x : now.x, axes.y != 0 ? v.y : now.y, axes.z != 0 ? v.z : now.z));
		} };
		tweens.Add(d);
		return d;
	}

	public static bool isTweening(GameObject go) { return tweens.Exists(d => d.target == go && !d.done); }
	public static void cancel(GameObject go) { tweens.RemoveAll(d => d.target == go); }

	public static LTDescr move(GameObject go, Vector3 to, float time) { return Add(go, t => t.position, (t, v) => t.position = v, to, Vector3.one, time); }
	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) { return Add(go, t => t.localPosition, (t, v) => t.localPosition = v, to, Vector3.one, time); }
	public static LTDescr moveLocalX(GameObject go, float to, float time) { return Add(go, t => t.localPosition, (t, v) => t.localPosition = v, new Vector3(to, 0, 0), Vector3.right, time); }
	public static LTDescr moveLocalY(GameObject go, float to, float time) { return Add(go, t => t.localPosition, (t, v) => t.localPosition = v, new Vector3(0, to, 0), Vector3.up, time); }
	public static LTDescr rotate(GameObject go, Vector3 to, float time) { return Add(go, t => t.eulerAngles, (t, v) => t.eulerAngles = v, to, Vector3.one, time); }
	public static LTDescr rotateY(GameObject go, float to, float time) { return Add(go, t => t.eulerAngles, (t, v) => t.eulerAngles = v, new Vector3(0, to, 0), Vector3.up, time); }
	public static LTDescr rotateZ(GameObject go, float to, float time) { return Add(go, t => t.eulerAngles, (t, v) => t.eulerAngles = v, new Vector3(0, 0, to), Vector3.forward, time); }
	public static LTDescr scale(GameObject go, Vector3 to, float time) { return Add(go, t => t.localScale, (t, v) => t.localScale = v, to, Vector3.one, time); }
	public static LTDescr scaleX(GameObject go, float to, float time) { return Add(go, t => t.localScale, (t, v) => t.localScale = v, new Vector3(to, 0, 0), Vector3.right, time); }
	public static LTDescr value(GameObject go, Action<Color> callOnUpdate, Color from, Color to, float time)
	{
		LTDescr d = new LTDescr { target = go, time = time, apply = k => callOnUpdate(new Color(
			from.r + (to.r - from.r) * k, from.g + (to.g - from.g) * k, from.b + (to.b - from.b) * k, from.a + (to.a - from.a) * k)) };
		tweens.Add(d);
		return d;
	}
}
