using UnityEngine;

public class temp_follow : MonoBehaviour {

	Vector3 offset;

	// Use this for initialization
	void Start () {
		offset = transform.localPosition;
	}
	
	void LateUpdate () {
        // Drags the parent along with this child, which keeps its starting offset. This assumes
        // the parent has no rotation or scale.
        transform.parent.position = transform.position - offset;
        transform.localPosition = offset;
	}
}
