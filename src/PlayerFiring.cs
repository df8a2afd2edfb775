using UnityEngine;

/// <summary>
/// The gun's firing input: while enabled, the fire button's message shoots the nearest living
/// target in range through GunFire. A target not tagged Enemy counts as an office worker.
/// </summary>
public class PlayerFiring : MonoBehaviour
{
	public float range = 15f;

	public void OnFireStart ()
	{
		if (!enabled)
		{
			return;
		}
		HealthController target = null;
		float nearest = range;
		foreach (HealthController health in FindObjectsOfType<HealthController>())
		{
			float distance = Vector3.Distance(transform.position, health.transform.position);
			if (health.gameObject != gameObject && health.health > 0 && distance <= nearest)
			{
				target = health;
				nearest = distance;
			}
		}
		if (target != null)
		{
			GetComponent<GunFire>().OnGunFired(target.gameObject, target.gameObject.tag != Constants.TANK3D_TAG_ENEMY);
		}
	}
}
