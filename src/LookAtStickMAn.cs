using UnityEngine;
using System.Collections;

public class LookAtStickMAn : MonoBehaviour {

	//set the target (Since there is only 1 player we can set target at start)
	public Transform target;
	public float baseOffsetAngle;

	private Quaternion angles;

	/// <summary>
	/// The target is looked up again two seconds in, replacing what OnEnable found.
	/// </summary>
	IEnumerator Start () {
		yield return new WaitForSeconds(2.0f);
		target = GameObject.FindGameObjectWithTag("selfieDirection").transform;
	}

	//Set the target while the enemy is active
	void OnEnable () {
		// This runs before Start on the first enable and again on every re-enable.
		target = GameObject.FindGameObjectWithTag("selfieDirection").transform;
	}

	void LateUpdate()
	{
		angles = transform.rotation;
		transform.LookAt(target);
		transform.rotation = Quaternion.Euler(angles.eulerAngles.x, transform.eulerAngles.y +baseOffsetAngle+180f, angles.eulerAngles.z);
	}

}
