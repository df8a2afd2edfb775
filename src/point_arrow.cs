using UnityEngine;

public class point_arrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Constants.Selected_Level == 2) {
			// The arrow bobs only on level 2 and is hidden on every other level.
			LeanTween.moveLocalY (gameObject, 50f, 1f).setLoopPingPong ();
				} else {
						gameObject.SetActive (false);
				}
		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
