using UnityEngine;

public class lavaActivatn : MonoBehaviour {

	public int level;
	// Use this for initialization
	void Start () {
		// Waits one second before deciding whether to turn the collider on.
		Invoke ("active_lava", 1);
	}

	void active_lava()
	{
		// The collider is enabled only on the level set here and stays off on all others.
		if (Constants.Selected_Level == level) {
						gameObject.GetComponent<Collider>().enabled = true;
				}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
