/*
 * When is_follow_player is set, steers the NavMesh agent each frame toward the object tagged
 * MoPubManager. Start waits for the end of the first frame before enabling the agent, and Update
 * does nothing until it has set target.
 */
using System.Collections;
using UnityEngine;

public class follow_player : MonoBehaviour {
	public NavMeshAgent agent;
	public bool is_follow_player;
	private Animator animator;
	private Transform target;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForEndOfFrame();
		agent.enabled = true;

		if (is_follow_player) {
						target = GameObject.FindGameObjectWithTag ("MoPubManager").transform;
			
				}

		animator = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (target != null) {
			agent.destination = target.position;
			float distance = agent.remainingDistance;

						// Under one unit left counts as arrived and turns the walk animation off.
						if (agent.remainingDistance < 1) {
								animator.SetBool ("is_walking", false);
						} else {
								animator.SetBool ("is_walking", true);
						}
				}
	}
}
