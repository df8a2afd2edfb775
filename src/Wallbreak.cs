using UnityEngine;

public class Wallbreak : MonoBehaviour {

	private GameObject Effect;
	AudioSource wall_break_sound;
	float Wall_Strenght = 3;

	void Start ()
	{
		wall_break_sound = GameObject.FindGameObjectWithTag ("WallBreakSound").GetComponent<AudioSource> ();
		gameObject.GetComponent<Rigidbody>().inertiaTensor = new Vector3 (1, 1, 1);
		Effect = 
			(GameObject)Resources.Load("particleEffects/HammerEffect", typeof(GameObject));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
	
	}

	/// <summary>
	/// The strength check runs after this hit is counted, so the third hammer or rod hit turns the
	/// wall dynamic and disables this script.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if ((col.collider.gameObject.tag==Constants.TANK3D_TAG_HAMMER) || (col.collider.gameObject.tag==Constants.TANK3D_TAG_ROD)) {
			wall_break_sound.Play();
				GameObject  effectClone = (GameObject)Instantiate(Effect);
				effectClone.transform.position = col.contacts[0].point;
				Wall_Strenght--;
		}

		if (Wall_Strenght <= 0) {
			gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			gameObject.GetComponent<Wallbreak> ().enabled = false;
		}
	}
}
