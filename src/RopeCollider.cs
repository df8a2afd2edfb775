using UnityEngine;

public class RopeCollider : MonoBehaviour
{
	/// <summary>Turns obj to face the rope, upright.</summary>
	public void lookAt (GameObject obj)
	{
		Vector3 point = transform.position;
		point.y = obj.transform.position.y;
		obj.transform.LookAt(point);
	}
}
