using UnityEngine;

/// <summary>The gameplay HUD: its items, the cart button and the end-of-level panels.</summary>
public class HudScript : MonoBehaviour
{
	public GameObject hudItems;
	public GameObject cartButton;
	public GameObject levelCompletePanel;
	public GameObject gameOverPanel;

	/// <summary>Shows the level-complete panel and unlocks the next level; in escape mode it is saved as the escape level.</summary>
	public void lvlComplete (bool completed)
	{
		if (!completed)
		{
			return;
		}
		PreferenceManager.setLevelUnlocked(Constants.Selected_Level + 1);
		// The escape level reached never goes down when an earlier level is replayed.
		if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE && Constants.Selected_Level + 1 > PreferenceManager.getEscapeLevel())
		{
			PreferenceManager.setEscapeLevel(Constants.Selected_Level + 1);
		}
		hudItems.SetActive(false);
		levelCompletePanel.SetActive(true);
		GAManager.Instance.LogDesignEvent("LevelComplete:Mission" + Constants.Selected_Level);
	}

	public void gameOver ()
	{
		hudItems.SetActive(false);
		gameOverPanel.SetActive(true);
		GAManager.Instance.LogDesignEvent("GameOver:Mission" + Constants.Selected_Level);
	}
}
