/*
 * Plays a scripted camera intro: it hides the UI, turns off SmoothFollow, sets a start pose, then
 * runs each AnimationSources entry in order, tweening position and rotation while typing the
 * entry's message into the text mesh. Each step waits for both its text and its tweens before the
 * next begins. After the last step it fades to black, re-enables SmoothFollow while the screen is
 * dark, fades back in, restores the UI and joystick controls, and clears
 * Constants.isBackButtonDisabled, which stays set for the whole intro.
 */
using System;
using System.Collections;
using UnityEngine;

public class CameraIntroAnimationController : MonoBehaviour
{
	public Vector3 startingPosition;

	public Vector3 startingRotation;

	public AnimationSources[] animationData;

	public TextMesh textmesh;

	public GameObject[] UI;

	private void Start()
	{
		foreach (GameObject uiObject in UI)
		{
			uiObject.SetActive(false);
		}
		gameObject.GetComponent<SmoothFollow>().enabled = false;
		gameObject.transform.localPosition = startingPosition;
		gameObject.transform.localRotation = Quaternion.Euler(startingRotation);
		StartCoroutine(startAnimating());
	}

	private IEnumerator startAnimating()
	{
		Constants.isBackButtonDisabled = true;
		for (int i = 0; i < animationData.Length; i++)
		{
			bool isAnimatingPosition = false;
			if (animationData[i].animatePosition)
			{
				isAnimatingPosition = true;
				// The tween time includes delayForText, so the camera keeps moving while the
				// finished message is held on screen.
				LeanTween.moveLocal(gameObject, animationData[i].localPosition, animationData[i].time + animationData[i].delayForText).setEase(animationData[i].tweenType).setOnComplete((Action<object>)delegate
				{
					isAnimatingPosition = false;
				});
			}
			bool isAnimatingRotation = false;
			if (animationData[i].animateRotation)
			{
				isAnimatingRotation = true;
				LeanTween.rotate(gameObject, gameObject.transform.localRotation.eulerAngles + animationData[i].rotataionDelta, animationData[i].time + animationData[i].delayForText).setEase(animationData[i].tweenTypeRotation).setOnComplete((Action<object>)delegate
				{
					isAnimatingRotation = false;
				});
			}
			if (animationData[i].message.Length > 0)
			{
				int j = 1;
				// Spreads the step's time over the characters: a 20-character message with time 2
				// reveals one character every 0.1 seconds.
				float deltaForText = animationData[i].time / animationData[i].message.Length;
				while (j <= animationData[i].message.Length)
				{
					textmesh.text = animationData[i].message.Substring(0, j++);
					yield return new WaitForSeconds(deltaForText);
				}
				yield return new WaitForSeconds(animationData[i].delayForText);
			}
			else
			{
				textmesh.text = string.Empty;
			}
			while (isAnimatingPosition || isAnimatingRotation)
			{
				yield return null;
			}
			textmesh.text = string.Empty;
		}
		gameObject.GetComponent<CameraFade>().StartFade(new Color(0f, 0f, 0f, 1f), 1f);
		yield return new WaitForSeconds(1.5f);
		gameObject.GetComponent<SmoothFollow>().enabled = true;
		yield return new WaitForSeconds(0.75f);
		gameObject.GetComponent<CameraFade>().StartFade(new Color(0f, 0f, 0f, 0f), 2f);
		foreach (GameObject uiObject in UI)
		{
			uiObject.SetActive(true);
		}
		FindObjectOfType<SingleJoyStickController>().ResetControls();
		Constants.isBackButtonDisabled = false;
	}
}
