/*
 * A door that ignores collisions with up to two assigned walls and stays constrained until an
 * enemy-tagged collider first hits it. That hit removes all Rigidbody constraints, once only.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	private bool is_guard_collide = false;


	public Collider wall;
	public Collider wall2;
	
	// Use this for initialization
	void Start () {
		if (wall!=null) {
						Physics.IgnoreCollision (wall, GetComponent<Collider> ());
				}
		if(wall2!=null)
		{
		 Physics.IgnoreCollision (wall2, GetComponent<Collider> ());
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate() {
	
				}

	void OnCollisionEnter(Collision col) {
		if(!is_guard_collide && col.collider.gameObject.tag == Constants.TANK3D_TAG_ENEMY) {
			gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
			is_guard_collide = true;
		}
	}
	
}
