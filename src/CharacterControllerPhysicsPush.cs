/*
 * Pushes non-kinematic rigidbodies the character controller runs into by setting their velocity to
 * the horizontal move direction times pushPower, skipping hits where the move direction's y is
 * below -0.3.
 */
using UnityEngine;

public class CharacterControllerPhysicsPush : MonoBehaviour
{
	public float pushPower = 2f;

	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		Rigidbody attachedRigidbody = hit.collider.attachedRigidbody;
		if (attachedRigidbody != null && !attachedRigidbody.isKinematic && !(hit.moveDirection.y < -0.3f))
		{
			Vector3 pushDirection = new Vector3(hit.moveDirection.x, 0f, hit.moveDirection.z);
			attachedRigidbody.velocity = pushDirection * pushPower;
		}
	}
}
