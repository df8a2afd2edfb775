using System.Collections;
using UnityEngine;

/// <summary>
/// Melee hitbox: applies hitDamage to objects with a HealthController while canHit is set, spawns
/// blood and alerts enemies when the player hits.
/// </summary>
public class WeaponCollisionCheck : MonoBehaviour
{
	public Collider self;

	public float totalHitDamage = 10f;

	public bool canHit;

	public GameObject bloodSplat;

	public float hitDamage = 10f;

	private bool isPlayer;

	private bool enemyAttack;

	private bool isDownAnnim;

	private Collider[] SelfColliders;

	public void setEnemyAttack(bool attack)
	{
		enemyAttack = attack;
	}

	/// <summary>
	/// Waits one frame so the owner's colliders exist before collision ignoring is set up.
	/// </summary>
	private IEnumerator Start()
	{
		yield return new WaitForEndOfFrame();
		if ((bool)self)
		{
			SelfColliders = self.GetComponents<Collider>();
			Collider[] cols = GetComponents<Collider>();
			foreach (Collider col in cols)
			{
				if (SelfColliders == null)
				{
					continue;
				}
				Collider[] selfColliders = SelfColliders;
				foreach (Collider selfCol in selfColliders)
				{
					// The collider is enabled briefly so IgnoreCollision can be registered, then
					// left disabled until an attack starts.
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
	/// Does nothing while inactive in the hierarchy. Re-registers ignore pairs against the owner's
	/// colliders, enabling disabled ones briefly, so the weapon never hits its owner.
	/// </summary>
	public void enableCollider()
	{
		if (base.gameObject.activeInHierarchy)
		{
			Collider[] components = GetComponents<Collider>();
			foreach (Collider collider in components)
			{
				collider.enabled = true;
				// SelfColliders is set only in Start when self is assigned.
				if (SelfColliders == null)
				{
					continue;
				}
				Collider[] selfColliders = SelfColliders;
				foreach (Collider col in selfColliders)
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
		if (base.gameObject.activeInHierarchy)
		{
			Collider[] components = GetComponents<Collider>();
			foreach (Collider collider in components)
			{
				collider.enabled = false;
			}
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		MonoBehaviour.print(base.gameObject.name);
		// The leg hitbox never damages the player.
		if (base.gameObject.name == "LegWeapon" && collision.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
		{
			return;
		}
		if (!canHit)
		{
			return;
		}
		MonoBehaviour.print(collision.gameObject.name);
		Debug.Log(collision.gameObject.name);
		HealthController component = collision.gameObject.GetComponent<HealthController>();
		if (!(component != null))
		{
			return;
		}
		if (isPlayer)
		{
			// The blood effect is destroyed after one second.
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(bloodSplat);
			UnityEngine.Object.Destroy(gameObject, 1f);
			gameObject.transform.position = collision.contacts[0].point;
			component.getHitWithDamage(hitDamage, 1, true);
			if ((bool)collision.gameObject.GetComponent<AIController>())
			{
				collision.gameObject.GetComponent<AIController>().isNeedToChase = true;
				collision.gameObject.GetComponent<AIController>().isAlert = true;
				// Hitting a prisoner alerts every enemy-tagged object; each needs an AIController.
				if (collision.gameObject.GetComponent<AIController>().is_prisoner)
				{
					GameObject[] array = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
					GameObject[] array2 = array;
					foreach (GameObject gameObject2 in array2)
					{
						gameObject2.GetComponent<AIController>().isAlert = true;
						gameObject2.GetComponent<AIController>().isNeedToChase = true;
					}
				}
				BgMusic2Enabler(true);
			}
			return;
		}
		// Enemy weapons hurt the player only between attack start and end events.
		if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
		{
			if (!enemyAttack)
			{
				return;
			}
			GameObject gameObject3 = (GameObject)UnityEngine.Object.Instantiate(bloodSplat);
			UnityEngine.Object.Destroy(gameObject3, 1f);
			gameObject3.transform.position = collision.contacts[0].point;
			component.getHitWithDamage(hitDamage, 1, true);
		}
		else if (isDownAnnim)
		{
			component.getHitWithDamage(hitDamage, 1, true);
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
		isDownAnnim = isDown;
	}

	/// <summary>
	/// Starts the BgMusic2 track if it is not already playing, or stops it; does nothing if no
	/// object has that tag.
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
		GameObject bgmusic3 = GameObject.FindGameObjectWithTag("BgMusic2");
		if (bgmusic3 != null)
		{
			bgmusic3.GetComponent<AudioSource>().Stop();
		}
	}
}
