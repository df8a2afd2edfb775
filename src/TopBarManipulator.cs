using UnityEngine;

/// <summary>The top bar: items shown only on the menu's start view.</summary>
public class TopBarManipulator : MonoBehaviour
{
	public GameObject[] menuOnlyItems;

	public void SetRestScreenBar ()
	{
		SetMenuScreenBar(false);
	}

	public void SetMenuScreenBar (bool show)
	{
		foreach (GameObject item in menuOnlyItems)
		{
			item.SetActive(show);
		}
	}
}
