/*
 * Each frame measures the distance to the object tagged as the player, and while it is over 5
 * units, tweens this object's local Y to 1 over one second.
 */
using UnityEngine;

public class doorslidingscript : MonoBehaviour {


	public GameObject target;
	float DistanceFromPlayer;

	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, target.transform.position);
	}

	
	// Update is called once per frame
	void Update () {

		DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, target.transform.position);
		if (DistanceFromPlayer > 5f) {

						LeanTween.moveLocalY (gameObject, 1f, 1f);
				}

	}
}
