using UnityEngine;

public class temp_follow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
        // Drags the parent along with this child. This assumes the parent has no rotation or
        // scale.
        transform.parent.position = transform.position - transform.localPosition;
	}
}
