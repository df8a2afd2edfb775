using UnityEngine;

/// <summary>The store: item n shows bought or equipped from the saved game.</summary>
public class NewStoreScript : MonoBehaviour
{
	public GameObject[] boughtMarks;
	public GameObject[] equippedMarks;

	public void refreshItems ()
	{
		int equipped = PreferenceManager.getItemEquipped();
		for (int i = 0; i < boughtMarks.Length; i++)
		{
			boughtMarks[i].SetActive(PreferenceManager.isItemBought(i + 1));
			equippedMarks[i].SetActive(equipped == i + 1);
		}
	}
}
