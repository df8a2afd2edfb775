using UnityEngine;

public class rotate_lid : MonoBehaviour {

	public GameObject pivot;
	public float angle;
	public float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
						// Opens to the given angle as the player enters and returns to 0 as they
						// leave, each over `time` seconds.
						LeanTween.rotateY (pivot, angle, time);		
				}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
			LeanTween.rotateY (pivot, 0, time);		
		}
	}
}
