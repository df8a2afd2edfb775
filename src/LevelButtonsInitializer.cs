using UnityEngine;

/// <summary>The level picker: level n's lock shows until level n is unlocked.</summary>
public class LevelButtonsInitializer : MonoBehaviour
{
	public GameObject[] levelLocks;

	public void refreshLevels ()
	{
		for (int i = 0; i < levelLocks.Length; i++)
		{
			levelLocks[i].SetActive(!PreferenceManager.isLevelUnlocked(i + 1));
		}
	}
}
