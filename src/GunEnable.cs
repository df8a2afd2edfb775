/*
 * Enables the gun module at Start when the selected level is at least MinimumGunLevel, then turns
 * on PlayerFiring and hides the attack button and knife on that object.
 */
using UnityEngine;

public class GunEnable : MonoBehaviour {
	
	void Start() 
	{
		if (Constants.Selected_Level >= MinimumGunLevel) {
			GunModule.enabled = true;
			GunModule.gameObject.GetComponent<PlayerFiring> ().enabled = true;
			GunModule.gameObject.GetComponent<StickManEscape>().AttackButton.SetActive(false);
			GunModule.gameObject.GetComponent<StickManEscape>().AttackButton.SetActive(false);
			GunModule.gameObject.GetComponent<StickManEscape>().knife.SetActive(false);
		}
	}
	void Update()
	{

	}
	public int MinimumGunLevel;
	public GunFire GunModule;
}
