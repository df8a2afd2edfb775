using UnityEngine;

public class riotModeWeaponHiding : MonoBehaviour {
	/// <summary>
	/// Never read.
	/// </summary>
	bool firsttime = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			}
}
