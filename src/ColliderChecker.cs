/*
 * Records which of two ladder endpoints was reached. A CubetoCollide object sets the first
 * LadderUpDown's isReachedToDestination and clears the second's isReachedToDestination2, and
 * CubetoCollide2 does the reverse, so this trigger keeps the two flags opposite.
 */
using UnityEngine;

public class ColliderChecker : MonoBehaviour {

	public GameObject lvl2ColObject;
	public GameObject lvl2ColObject_;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("CubetoCollide")) {
			
			lvl2ColObject.GetComponent<LadderUpDown>().isReachedToDestination=true;
			lvl2ColObject_.GetComponent<LadderUpDown>().isReachedToDestination2=false;
		}
		if (other.CompareTag("CubetoCollide2")) {
			lvl2ColObject_.GetComponent<LadderUpDown>().isReachedToDestination2=true;
			lvl2ColObject.GetComponent<LadderUpDown>().isReachedToDestination=false;
		}
	}
}
