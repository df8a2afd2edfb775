using UnityEngine;

/// <summary>Tracks the enemy inside this trigger so the player can finish it.</summary>
public class KillEnemyRange : MonoBehaviour
{
	public const int STRANGLED = 2;

	public GameObject EnemyInKillRange;

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == Constants.TANK3D_TAG_ENEMY)
		{
			EnemyInKillRange = other.gameObject;
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject == EnemyInKillRange)
		{
			EnemyInKillRange = null;
		}
	}

	/// <summary>Takes the enemy's remaining health.</summary>
	public void KillEnemy (int type)
	{
		HealthController health = EnemyInKillRange.GetComponent<HealthController>();
		health.getHitWithDamage(health.health, type, true);
	}
}
