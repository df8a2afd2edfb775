/*
 * Walks a civilian between NavMesh waypoints and tracks whether the player is inside its trigger.
 * One second after start the agent is enabled and sent to a waypoint. Each Update sets the
 * Translate animation value. Within 1.5 units of the goal, the turn coroutine waits turningStay
 * seconds, picks a different random waypoint and resumes. With only one waypoint, the civilian
 * walks to it and then stops.
 */
using UnityEngine;
using System.Collections;

public class CivilianPetrol : MonoBehaviour {
	
	public float turningStay = 0;
	public Transform[] points;
	private int destPoint = 0;
	private NavMeshAgent agent;
	private Animator Anim;
	private bool EscortingEnemies = false;
	public bool CollideToPlayer = false;
	public float movementSpeed = 0.01f;

	// Use this for initialization
	void Start () {
		Anim = GetComponent<Animator>();
		Invoke ("startPetrolling", 1);
		// A single waypoint marks an escort, which turn treats as a final stop.
		EscortingEnemies = points.Length == 1;
	}
	
	void startPetrolling()
	{
		agent = GetComponent<NavMeshAgent>();
		
		agent.enabled = true;
		GotoNextPoint();
	}
	
	/// <summary>
	/// Example: with 3 points and destPoint 0, the agent heads to point 0 and the loop draws
	/// Random.Range(0, 3) until it gets 1 or 2. The next target therefore never repeats the current
	/// one.
	/// </summary>
	void GotoNextPoint() {
		// Returns if no points have been set up
		if (points.Length == 0)
			return;
		
		// Set the agent to go to the currently selected destination.
		agent.destination = points[destPoint].position;
		
		// Choose a different random point as the next destination; a single point stays.
		
		int destPoint_last = destPoint;
		while (points.Length > 1 && destPoint_last == destPoint) destPoint = Random.Range(0, points.Length);
	}

	/// <summary>
	/// Cleared while turn runs, so Update does not start the coroutine again on every frame.
	/// </summary>
	bool flag = true;
	
	// Update is called once per frame
	void Update () {
		if (points.Length > 0 && flag && agent) {
						// Within 1.5 units the civilian stops animating and turns; otherwise it
						// walks at movementSpeed.
						if (agent != null && agent.enabled && agent.remainingDistance < 1.5f) {
								Anim.SetFloat ("Translate", 0);
								StartCoroutine (turn ());
						} else {
									Anim.SetFloat ("Translate", movementSpeed);
				
						}
				}
	}
	
	IEnumerator turn ()
	{
		if (EscortingEnemies) {
			flag = false;
			yield break;
		}
		flag = false;
		yield return new WaitForSeconds (turningStay);
		GotoNextPoint ();
		// The new leg starts at half speed for one second. When flag is set again, Update returns
		// it to full speed.
		Anim.SetFloat("Translate", movementSpeed / 2);
		yield return new WaitForSeconds (1f);
		flag = true;
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)) {
			CollideToPlayer = true;
		}
	}
	
	IEnumerable RemainInSight  ()
	{
	    while (true)
	    {
			CollideToPlayer = true;
	        yield return new WaitForEndOfFrame();
	    }
	}
	
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)) {
			CollideToPlayer = false;
		}
	}
	
	private static bool is_reached_at_destination = false;
	
	/// <summary>
	/// Zeroes the current hint's enemiesNeedtokilled when it holds 100. The guard flag is static,
	/// so this happens at most once across all civilians.
	/// </summary>
	private void special_Case()
	{
		if (!is_reached_at_destination && GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().Hints[GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().currentHintnumber].enemiesNeedtokilled == 100) {
			is_reached_at_destination = true;
			GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().Hints[GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().currentHintnumber].enemiesNeedtokilled = 0;
		}
	}
}
