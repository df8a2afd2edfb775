using UnityEngine;

public class StickManEscape : MonoBehaviour
{
	public GameObject AttackButton;
	public GameObject knife;

	/// <summary>A hint the cart touched: its GuiObject shows, as when the player touches it.</summary>
	public void hint_receive (GameObject hint)
	{
		HintDesc desc = hint.GetComponent<HintDesc>();
		if (desc != null && desc.GuiObject != null)
		{
			desc.GuiObject.SetActive(true);
		}
	}
}
