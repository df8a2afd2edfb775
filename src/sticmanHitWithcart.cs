/*
 * Damages the parent zombie when the player's golf cart enters this trigger while
 * Constants.is_inCart is set. It fires the cartHit animation trigger and applies damage equal to
 * the cart rigidbody's forward speed in this object's local space.
 */
using UnityEngine;

public class sticmanHitWithcart : MonoBehaviour {
	public CNAbstractController MovementJoystick;
	// Use this for initialization
	void Start () {
		MovementJoystick = FindObjectOfType<CNJoystick>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("PlayerGolfCart") && Constants.is_inCart) {
			if(! MovementJoystick)
			{
				MovementJoystick = FindObjectOfType<CNJoystick>();
			}
			GameObject zombie = this.gameObject.transform.parent.gameObject;
			zombie.GetComponent<Animator>().SetTrigger("cartHit");
			float playerInput = MovementJoystick.GetAxis("Vertical");
			var velocity =  transform.InverseTransformDirection(other.gameObject.rigidbody.velocity);
			// Taking the absolute value makes a hit while reversing count the same as one at that
			// speed going forward.
			velocity.z = Mathf.Abs(velocity.z);  
			zombie.GetComponent<HealthController>().getHitWithDamage(velocity.z,0,true);
				}
	}
}
