using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class follow_box : MonoBehaviour {

	public GameObject destination;
	public GameObject new_object;
	public float least_distance;
	public int distribution_count = 10;


	private NavMeshAgent agent;
	private bool placing_markers;
	private List<GameObject> objs = new List<GameObject>();
	// Use this for initialization
	void Start () {
		agent = gameObject.GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {
		agent.destination = destination.transform.position;
		if(!placing_markers)
		{
			placing_markers = true;
			// The flag lets only one marker pass run at a time; it is cleared when that pass ends.
			StartCoroutine("place_markers");
		}
	}

	IEnumerator place_markers()
	{
		float prev = 0;
		Vector3 prev_pos = new Vector3(0,0,0);
		Vector3 pos1 = new Vector3(0,0,0);
		GameObject obj = null;
		var path = new NavMeshPath();
		// The path is worked out from the agent's current destination, and only its first segment
		// is used below; a path without one places no markers.
		agent.CalculatePath(agent.destination, path);



		for(int i = distribution_count; i>0 && path.corners.Length > 1; i--)
		{
			// The fraction is 1/i, so with 10 markers the points fall at 0.1, 0.111, ..., 0.5, 1
			// of the segment, bunched near the start.
			pos1 = Vector3.Lerp(path.corners[0], path.corners[1], 1f/(i*1f));
			
			// A point is kept only if it is farther than least_distance from the last kept point;
			// the first is compared with the origin.
			if(Vector3.Distance(prev_pos, pos1) > least_distance)
			{
				prev_pos = pos1;
				obj = (GameObject)Instantiate(new_object);
				obj.transform.position = pos1;
				objs.Add(obj);
			}

		}

		// The markers live for two seconds, then are destroyed and a new pass may start.
		yield return new WaitForSeconds(2);
		foreach(GameObject go in objs)
			Destroy(go);
		placing_markers = false;
	}
}
