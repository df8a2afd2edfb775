using UnityEngine;

public class follow_new : MonoBehaviour {
	public Transform target;
	public int local_var_test;
	public static Vector3 old_rot;
	public float distance = 10.0f;
	public float height = 3.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void Start()
	{
		local_var_test = 0;
	}
	void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		// The camera aims for a height of `height` above the target.
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		Vector3 camera_position = target.position;
		
		camera_position = target.position;
		// Moves the camera back along the damped heading, `distance` units behind the target.
		camera_position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		camera_position = new Vector3(camera_position.x, currentHeight, camera_position.z);
		
		
		
		// Time.time grows past 1 soon after start, and Lerp clamps, so from then on the camera
		// jumps straight to the computed position.
		transform.position = Vector3.Lerp (transform.position, camera_position, Time.time);
		
		// Always look at the target
		transform.LookAt(target);
	}
}
