/*
 * A serializable settings record for tweening position and rotation, with a duration, a text delay
 * and a message.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationSources
{
	public bool animatePosition;
	public Vector3 localPosition;
	public LeanTweenType tweenType;
	public bool animateRotation;
	public Vector3 rotataionDelta;
	public LeanTweenType tweenTypeRotation;
	public float time;
	public float delayForText;
	/// <summary>
	/// Defaults to an empty string rather than null.
	/// </summary>
	public string message = "";
}
