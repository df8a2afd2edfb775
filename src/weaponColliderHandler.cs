using UnityEngine;

public class weaponColliderHandler : MonoBehaviour {
	public GameObject[] weapons;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// These are private and not called in this class, though Unity can still invoke methods by
	/// name. Every entry in weapons needs a Collider.
	/// </summary>
	private void enable_weapon_collider(){
		foreach( GameObject weapon in weapons){
			weapon.GetComponent<Collider>().enabled = true;
		}
	}

	private void disable_weapon_collider(){
		foreach( GameObject weapon in weapons){
			weapon.GetComponent<Collider>().enabled = false;
		}
	}
    
    
}
