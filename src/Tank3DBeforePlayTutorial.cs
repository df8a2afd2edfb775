/*
 * Prepares the menu before play: Start hides the option buttons and logs a Welcome analytics
 * event. While enabled, the component listens for MainMenu's play and level-1 events, sets the
 * static GoToGameplay flag and makes the scroll collider a trigger. OnDisable undoes the
 * subscriptions, the flag and the trigger, so they stay balanced across enable and disable.
 */
using System.Collections;
using UnityEngine;

public class Tank3DBeforePlayTutorial : MonoBehaviour
{
	public Transform[] OptionsButtons;

	public Transform PlayEnforcer;

	public BoxCollider scroll;

	/// <summary>
	/// Static, so one value is shared by all instances; it is set on enable and cleared on disable.
	/// </summary>
	public static bool GoToGameplay = false;

	private void OnEnable()
	{
		MainMenu.OnPlayPressed += OnPlayPressed;
		MainMenu.OnLevel1Pressed += OnToGamePlayPressed;
		GoToGameplay = true;
		scroll.isTrigger = true;
	}

	private void OnDisable()
	{
		MainMenu.OnPlayPressed -= OnPlayPressed;
		MainMenu.OnLevel1Pressed -= OnToGamePlayPressed;
		GoToGameplay = false;
		scroll.isTrigger = false;
	}

	private void Start()
	{
		foreach (Transform button in OptionsButtons)
		{
			button.gameObject.SetActive(false);
		}
		GAManager.Instance.LogDesignEvent("Welcome");
	}

	private void Update()
	{
	}

	private void OnPlayPressed()
	{
		GAManager.Instance.LogDesignEvent("Welcome:Play");
	}

	private void ActivateObject(Transform objectToActivate, string str, int width)
	{
		objectToActivate.gameObject.SetActive(true);
		foreach (TextMesh textMesh in objectToActivate.GetComponentsInChildren<TextMesh>())
		{
			if (textMesh.text.Equals(string.Empty))
			{
				SetText(textMesh, str, width);
				break;
			}
		}
	}

	private void SetText(TextMesh text, string str, int width)
	{
		StartCoroutine(AnimateText(text, Constants.ResolveTextSize(str, width), 28));
	}

	private IEnumerator AnimateText(TextMesh text, string str, int speed)
	{
		int i = 1;
		while (i <= str.Length)
		{
			text.text = str.Substring(0, i++);
			yield return new WaitForSeconds(1f / speed);
		}
	}

	private void OnToGamePlayPressed()
	{
		PlayEnforcer.gameObject.SetActive(false);
	}
}
