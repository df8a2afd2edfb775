/*
 * Waits two seconds and finds the object tagged as the player. From then on, it sends SetTarget
 * with that object's transform to this object's components once a second, without end.
 */
using UnityEngine;
using System.Collections;

public class set_target : MonoBehaviour {
	private GameObject target;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(2);
		target = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		StartCoroutine (follow_target ());
	}

	void Update()
	{}

	IEnumerator follow_target()
	{
		while( true ){
				gameObject.SendMessage("SetTarget",target.transform);
			yield return new WaitForSeconds(1);
		}
	}
}
