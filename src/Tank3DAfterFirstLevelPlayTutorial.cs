/*
 * Shows a typed tutorial message: while enabled it blocks the back button and makes the scroll
 * collider a trigger, and 0.7 seconds after Start it activates PlayEnforcer and types the message
 * into its first empty text mesh.
 */
using System.Collections;
using UnityEngine;

public class Tank3DAfterFirstLevelPlayTutorial : MonoBehaviour
{
	public MainMenu menu;

	public Transform PlayEnforcer;

	public BoxCollider scroll;

	private void OnEnable()
	{
		Constants.isBackButtonDisabled = true;
		scroll.isTrigger = true;
	}

	private void OnDisable()
	{
		Constants.isBackButtonDisabled = false;
		scroll.isTrigger = false;
	}

	private IEnumerator Start()
	{
		Constants.isBackButtonDisabled = true;
		yield return new WaitForSeconds(0.7f);
		ActivateObject(PlayEnforcer, "Well done Captain! You performed remarkebaly\nas expected!\nNow start the next mission, we expect nothing\nless from you.", 200);
	}

	private void ActivateObject(Transform objectToActivate, string str, int width)
	{
		objectToActivate.gameObject.SetActive(true);
		foreach (TextMesh textMesh in objectToActivate.GetComponentsInChildren<TextMesh>())
		{
			// Only the first child text mesh whose text is empty gets the message; if none is
			// empty, nothing is shown.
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

	/// <summary>
	/// A speed of 28 asks for one character about every 0.036 seconds, though WaitForSeconds cannot
	/// resume sooner than the next frame.
	/// </summary>
	private IEnumerator AnimateText(TextMesh text, string str, int speed)
	{
		int i = 1;
		while (i <= str.Length)
		{
			text.text = str.Substring(0, i++);
			yield return new WaitForSeconds(1f / speed);
		}
	}
}
