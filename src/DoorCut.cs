using UnityEngine;
using System.Collections;

public class DoorCut : MonoBehaviour {

	private GameObject Effect;
	private AudioSource FileCutSound;
	private bool is_sound_played = false;

	// Use this for initialization
	void Start () {
		Effect=Resources.Load("particleEffects/Fire_01", typeof(GameObject)) as GameObject;
		FileCutSound = GameObject.FindGameObjectWithTag("FileCutSound").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col) {
		if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File) {
			// A spark spawns at the first contact point on every file hit.
			GameObject effect =(GameObject)Instantiate(Effect);
			
			effect.transform.position=col.contacts[0].point;
			// The sound plays once per cut; the flag is reset 2 s after the hinge is removed.
			if (!is_sound_played) {
				FileCutSound.Play();
				is_sound_played = true;
			}

			// Only a bar whose hinge still stands counts as a cut.
			if(gameObject.GetComponent<HingeJoint>())
			{
				Constants.FileCutRemains--;

				Destroy(gameObject.GetComponent<HingeJoint>());
				StartCoroutine(unFreezeAllConstrains(col.gameObject));
			}

		}
	}
	
	IEnumerator unFreezeAllConstrains(GameObject File) {
		// The door stays locked in place for 2 s after the hinge is gone, then all constraints are
		// freed.
		yield return new WaitForSeconds(2.0f);
		gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
		is_sound_played = false;
	}
}
