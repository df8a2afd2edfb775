using System;
using UnityEngine;

/// <summary>Slides the object between fixed local positions with LeanTween.</summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
	public Vector3[] positions;
	public float time = 0.5f;

	public void MoveToPostion (int index)
	{
		MoveToPostion(index, false, 0f, null);
	}

	public void MoveToPostion (int index, bool instant, float delay)
	{
		MoveToPostion(index, instant, delay, null);
	}

	public void MoveToPostion (int index, bool instant, float delay, Action onComplete)
	{
		// A tween of the current position for the delay holds the object still before it moves.
		LeanTween.moveLocal(gameObject, transform.localPosition, delay).setOnComplete(() =>
		{
			LTDescr move = LeanTween.moveLocal(gameObject, positions[index], time);
			if (onComplete != null) move.setOnComplete(onComplete);
		});
	}
}
