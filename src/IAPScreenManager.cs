using UnityEngine;

/// <summary>The in-app purchase screen and its inner cash page.</summary>
public class IAPScreenManager : MonoBehaviour
{
	public GameObject cashPage;

	void onGetCash ()
	{
		cashPage.SetActive(true);
	}

	/// <summary>Closes an open inner page and returns true, else slides the screen out and returns false.</summary>
	public bool onBACK ()
	{
		if (cashPage.activeSelf)
		{
			cashPage.SetActive(false);
			return true;
		}
		GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
		return false;
	}
}
