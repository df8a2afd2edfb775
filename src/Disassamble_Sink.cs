/*
 * Sets is_sink_in_hand on the player's Controller3DExample on every physics step the player stays
 * inside this trigger, and clears it on exit, so the flag shows whether the player is at the sink.
 */
using UnityEngine;

public class Disassamble_Sink : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == Constants.TANK3D_TAG_PLAYER) {
			other.gameObject.GetComponent<Controller3DExample>().is_sink_in_hand = true;
			
		}
	}
	
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == Constants.TANK3D_TAG_PLAYER) {
			other.gameObject.GetComponent<Controller3DExample>().is_sink_in_hand = false;
		}
	}
}
