using UnityEngine;

public class StickManEscape : MonoBehaviour
{
	public GameObject AttackButton;
	public GameObject knife;

	/// <summary>A hint the cart touched acts as when the player touches it.</summary>
	public void hint_receive (GameObject hint)
	{
		hint.SendMessage("OnTriggerEnter", GetComponent<Collider>());
	}
}
