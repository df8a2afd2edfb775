using UnityEngine;

public class enable_guid_arrow : MonoBehaviour {
	public GameObject arrow_group;
	// Use this for initialization
	void Start () {
		// The arrows are switched on only for level 1; on other levels they keep their state from
		// the scene.
		if (Constants.Selected_Level == 1) {
						arrow_group.SetActive(true);
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
