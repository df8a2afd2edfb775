/*
 * Turns a weapon's colliders into hits: the owner's animation events switch the colliders and
 * canHit, and OnCollisionEnter applies hitDamage to whatever HealthController it touches. Which
 * hits count depends on flags set from outside through SetIsPlayer, setEnemyAttack and
 * SetIsDownAnim. The weapon's colliders are paired with the owner's colliders in self through
 * Physics.IgnoreCollision, once at start and again on each enable.
 */
using System.Collections;
using UnityEngine;

public class WeaponCollisionCheck : MonoBehaviour
{
	public Collider self;

	public float totalHitDamage = 10f;

	public bool canHit;

	public GameObject bloodSplat;

	public float hitDamage = 10f;

	private bool isPlayer;

	private bool enemyAttack;

	private bool isDownAnim;

	private Collider[] SelfColliders;

	public void setEnemyAttack(bool attack)
	{
		enemyAttack = attack;
	}

	/// <summary>
	/// Waits until the end of the first frame, then briefly enables each weapon collider to pair it
	/// with every enabled owner collider, leaving it disabled afterwards.
	/// </summary>
	private IEnumerator Start()
	{
		yield return new WaitForEndOfFrame();
		if (self)
		{
			SelfColliders = self.GetComponents<Collider>();
			Collider[] cols = GetComponents<Collider>();
			foreach (Collider col in cols)
			{
				if (SelfColliders == null)
				{
					continue;
				}
				foreach (Collider selfCol in SelfColliders)
				{
					col.enabled = true;
					if (selfCol.enabled)
					{
						Physics.IgnoreCollision(col, selfCol);
					}
					col.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Does nothing while the object is inactive; disabled owner colliders are switched on only for
	/// the IgnoreCollision call, so every owner collider ends up paired.
	/// </summary>
	public void enableCollider()
	{
		if (gameObject.activeInHierarchy)
		{
			foreach (Collider collider in GetComponents<Collider>())
			{
				collider.enabled = true;
				if (SelfColliders == null)
				{
					continue;
				}
				foreach (Collider col in SelfColliders)
				{
					if (col.enabled)
					{
						Physics.IgnoreCollision(collider, col);
						continue;
					}
					col.enabled = true;
					Physics.IgnoreCollision(collider, col);
					col.enabled = false;
				}
			}
		}
	}

	public void disableCollider()
	{
		if (gameObject.activeInHierarchy)
		{
			foreach (Collider collider in GetComponents<Collider>())
			{
				collider.enabled = false;
			}
		}
	}

	/// <summary>
	/// Checks run in order: a LegWeapon never hurts the player-tagged object, canHit gates the
	/// rest, and targets without a HealthController are skipped, so a family member needs one for
	/// family_die to be set.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{
		print(gameObject.name);
		if (gameObject.name == "LegWeapon" && collision.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
		{
			return;
		}
		if (!canHit)
		{
			return;
		}
		print(collision.gameObject.name);
		Debug.Log(collision.gameObject.name);
		HealthController health = collision.gameObject.GetComponent<HealthController>();
		if (health == null)
		{
			return;
		}
		if (isPlayer)
		{
			GameObject blood = (GameObject)Instantiate(bloodSplat);
			Destroy(blood, 1f);
			blood.transform.position = collision.contacts[0].point;
			health.getHitWithDamage(hitDamage, 1, true);
			if (collision.gameObject.GetComponent<AIController>())
			{
				collision.gameObject.GetComponent<AIController>().isNeedToChase = true;
				collision.gameObject.GetComponent<AIController>().isAlert = true;
				// A prisoner hit alerts every enemy-tagged object, so each of them must carry an
				// AIController.
				if (collision.gameObject.GetComponent<AIController>().is_prisoner)
				{
					foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY))
					{
						enemy.GetComponent<AIController>().isAlert = true;
						enemy.GetComponent<AIController>().isNeedToChase = true;
					}
				}
				BgMusic2Enabler(true);
			}
			return;
		}
		// Enemy weapons hurt the player only while enemyAttack is set, and hurt any other target
		// only while isDownAnim is set.
		if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
		{
			if (!enemyAttack)
			{
				return;
			}
			GameObject blood = (GameObject)Instantiate(bloodSplat);
			Destroy(blood, 1f);
			blood.transform.position = collision.contacts[0].point;
			health.getHitWithDamage(hitDamage, 1, true);
		}
		else if (isDownAnim)
		{
			health.getHitWithDamage(hitDamage, 1, true);
		}
		else if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_FAMILY))
		{
			Constants.family_die = true;
		}
	}

	private void OnCollisionStay(Collision collision)
	{
	}

	private void OnCollisionExit(Collision collision)
	{
	}

	public void SetIsPlayer(bool isP)
	{
		isPlayer = isP;
	}

	public void SetIsDownAnim(bool isDown)
	{
		isDownAnim = isDown;
	}

	/// <summary>
	/// true starts the BgMusic2 track only if it is not already playing, so repeated hits do not
	/// restart it; false stops it.
	/// </summary>
	public void BgMusic2Enabler(bool enable)
	{
		if (enable)
		{
			GameObject bgmusic2 = GameObject.FindGameObjectWithTag("BgMusic2");
			if (bgmusic2 != null && !bgmusic2.GetComponent<AudioSource>().isPlaying)
			{
				bgmusic2.GetComponent<AudioSource>().Play();
			}
			return;
		}
		GameObject bgmusic = GameObject.FindGameObjectWithTag("BgMusic2");
		if (bgmusic != null)
		{
			bgmusic.GetComponent<AudioSource>().Stop();
		}
	}
}
