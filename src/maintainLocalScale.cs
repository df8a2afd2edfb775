using UnityEngine;

public class maintainLocalScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Forces the scale to 2.4 every frame, overriding any parent or tween change.
		gameObject.transform.localScale = new Vector3(2.4F, 2.4F, 2.4F);
	}
}
