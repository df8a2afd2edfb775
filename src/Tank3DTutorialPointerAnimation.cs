/*
 * Loops a half-second ping-pong tween from Start: a scale to ScaleFactor in x and y, with z going
 * to 0, if IsScaleAnimation is set, otherwise a local move by TranslationVector if
 * IsTranslationAnimation is set.
 */
using UnityEngine;

public class Tank3DTutorialPointerAnimation : MonoBehaviour
{
	public bool IsScaleAnimation;

	public bool IsTranslationAnimation;

	public Vector3 TranslationVector;

	public float ScaleFactor;

	private void Start()
	{
		if (IsScaleAnimation)
		{
			LeanTween.scale(gameObject, Vector2.one * ScaleFactor, 0.5f).setLoopPingPong();
		}
		else if (IsTranslationAnimation)
		{
			LeanTween.moveLocal(gameObject, transform.localPosition + TranslationVector, 0.5f).setLoopPingPong();
		}
	}

	private void Update()
	{
	}
}
