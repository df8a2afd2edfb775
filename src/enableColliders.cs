using UnityEngine;

public class enableColliders : MonoBehaviour {

	public GameObject colliders;
	// Use this for initialization
	void Start () {

		// Colliders are shown only on level 1 while the movement tutorial is not marked as done.
		if (Constants.Selected_Level == 1 && PreferenceManager.getMovementtutorial () != 1) {
			colliders.SetActive(true);
		}
		else
			colliders.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
