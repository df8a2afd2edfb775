/*
 * Reacts to an object tagged as the file touching this one, and each contact spawns the Fire_01
 * effect at the first contact point. The first contact after a reset plays the cut sound and
 * lowers Constants.FileCutRemains by one. If a HingeJoint is still attached, it is removed. Two
 * seconds later the file is deactivated and the sound flag is cleared, so a later cut counts
 * again.
 */
using UnityEngine;
using System.Collections;

public class level1doorcut : MonoBehaviour
{
		private GameObject Effect;

		private AudioSource FileCutSound;

		bool is_sound_played = false;


		// Use this for initialization
		void Start ()
		{
				Effect = (GameObject)Resources.Load ("particleEffects/Fire_01", typeof(GameObject));
				FileCutSound = GameObject.FindGameObjectWithTag ("FileCutSound").GetComponent<AudioSource> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}



		void OnCollisionEnter (Collision col)
		{
				if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File) {
						GameObject obj = (GameObject)Instantiate (Effect);
						obj.transform.position = col.contacts [0].point;
						if (!is_sound_played) {
								FileCutSound.Play ();
								is_sound_played = true;
								Constants.FileCutRemains--;
						}

						if (gameObject.GetComponent<HingeJoint> ()) {
								Destroy (gameObject.GetComponent<HingeJoint> ());
				
								StartCoroutine (unFreezeAllConstrains (col.gameObject));
						}
						
				}

		}

		IEnumerator unFreezeAllConstrains (GameObject File)
		{
				yield return new WaitForSeconds (2f);	

				File.SetActive (false);
				is_sound_played = false;	
		}
}
