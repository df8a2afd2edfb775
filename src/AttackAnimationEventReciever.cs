/*
 * Turns attack-animation events into weapon state: each start event enables a
 * WeaponCollisionCheck's colliders and canHit, and its matching end event turns them off again.
 * For non-player characters these events also toggle the weapon's enemy-attack flag, and for
 * players the start event plays a sound. Trigger contacts show the selfie and golf cart buttons
 * and, in level 2, turn an enemy and the player toward each other. Attack gating is shared through
 * static Constants flags: OnWeaponAttackStart clears AttackEnabled and changeAttackState restores
 * it.
 */
using System;
using System.Collections;
using UnityEngine;

public class AttackAnimationEventReciever : MonoBehaviour
{
	public GameObject SelfiButton;

	public GameObject SelfiCamera;

	public GameObject GolfCartButton;

	public static bool EnemyCollide = false;

	public WeaponCollisionCheck sword2;

	public AudioSource swingSound;

	public AudioSource PunchSound;

	private GameObject pl;

	public WeaponCollisionCheck weapon;

	public WeaponCollisionCheck LegWeapon;

	private float blendVal;

	public GameObject LightningEffect;

	public bool isPlayer = true;

	private void Start()
	{
		// isPlayer is handed to each weapon here, before any attack event, because
		// WeaponCollisionCheck picks its hit rules from it.
		if (weapon != null)
		{
			Debug.Log(gameObject.name);
			weapon.SetIsPlayer(isPlayer);
		}
		if (LegWeapon != null)
		{
			LegWeapon.SetIsPlayer(isPlayer);
		}
	}

	/// <summary>
	/// Runs for about one second of frame time, turning the object each frame toward a point 10% of
	/// the way to pl, which points the same way as pl itself; pl must be set before this starts.
	/// </summary>
	private IEnumerator ContinuousLooking(GameObject Enemy)
	{
		float speed = 0.1f;
		float t = 0f;
		while (t <= 1f)
		{
			Enemy.transform.LookAt(Vector3.Lerp(Enemy.transform.position, pl.transform.position, speed));
			t += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Any exception, such as one from a missing component or an unassigned button, is caught and
	/// dropped, which also skips the later checks for that contact.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		try
		{
			if (other.tag == "SelfiCollider")
			{
				if (Constants.is_cart_touched_escape)
				{
					gameObject.GetComponent<NavMeshAgent>().enabled = false;
					gameObject.GetComponent<Animator>().SetBool("movingForTakeSelfie", false);
				}
				SelfiButton.SetActive(true);
				GetComponent<CharacterController>().enabled = false;
				GetComponent<Animator>().SetFloat("Translate", 0.2f);
			}
			// GolfCartButton is optional, so it is checked before use.
			if (other.tag == "PlayerGolfCollider" && GolfCartButton)
			{
				GolfCartButton.SetActive(true);
			}
			// The enemy turns toward the player over about a second, while the player snaps to
			// face the enemy at once.
			if (Constants.Selected_Level == 2 && other.tag == Constants.TANK3D_TAG_PLAYER && tag == Constants.TANK3D_TAG_ENEMY)
			{
				EnemyCollide = true;
				pl = other.gameObject;
				StartCoroutine(ContinuousLooking(gameObject));
				other.gameObject.transform.LookAt(transform.position);
			}
		}
		catch (Exception)
		{
		}
	}

	private IEnumerator StartEnemyFight(GameObject enemy)
	{
		HealthController hc = enemy.GetComponent<HealthController>();
		Animator anim = enemy.GetComponent<Animator>();
		while (hc.health > 0f)
		{
			anim.SetTrigger("StickPolicePunch");
		}
		yield return new WaitForSeconds(1000f);
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "PlayerGolfCollider" && GolfCartButton)
		{
			GolfCartButton.SetActive(false);
		}
		if (Constants.Selected_Level == 2 && other.tag == Constants.TANK3D_TAG_PLAYER && tag == Constants.TANK3D_TAG_ENEMY)
		{
		}
	}

	/// <summary>
	/// LegWeapon must be assigned for this event, and PunchSound must be too when isPlayer is set.
	/// </summary>
	private void OnKickAttackStart()
	{
		LegWeapon.enableCollider();
		LegWeapon.canHit = true;
		if (!isPlayer)
		{
			LegWeapon.setEnemyAttack(true);
		}
		else
		{
			PunchSound.Play();
		}
	}

	private void OnKickAttackEnd()
	{
		if (LegWeapon != null)
		{
			LegWeapon.disableCollider();
			LegWeapon.canHit = false;
			if (!isPlayer)
			{
				LegWeapon.setEnemyAttack(false);
			}
		}
	}

	private void OnDownDefenseStart()
	{
		weapon.disableCollider();
		weapon.SetIsDownAnim(true);
	}

	private void OnDownDefenseEnd()
	{
		weapon.enableCollider();
		weapon.SetIsDownAnim(false);
	}

	/// <summary>
	/// If changeAttackState never runs, EnableAttackOnException restores AttackEnabled 3 seconds
	/// after the latest start event.
	/// </summary>
	private void OnWeaponAttackStart()
	{
		Constants.AttackEnabled = false;
		// Started and stopped by name, so an earlier fallback cannot fire inside this swing.
		StopCoroutine("EnableAttackOnException");
		StartCoroutine("EnableAttackOnException");
		if (weapon != null)
		{
			weapon.enableCollider();
			weapon.canHit = true;
			// sword2 is armed only when its object is active, but OnWeaponAttackEnd disarms it
			// whether it is active or not.
			if (sword2 != null && sword2.gameObject.activeSelf)
			{
				sword2.enableCollider();
				sword2.canHit = true;
			}
			if (!isPlayer)
			{
				weapon.setEnemyAttack(true);
			}
			else
			{
				Constants.isAttackStart = true;
				if (PreferenceManager.getWeaponEquipped() == 1)
				{
					swingSound.Play();
				}
				else
				{
					PunchSound.Play();
				}
			}
		}
	}

	private void attackAnimationStart()
	{
		Constants.is_attacking = true;
	}

	private void OnWeaponAttackEnd()
	{
		if (weapon != null)
		{
			weapon.disableCollider();
			weapon.canHit = false;
			if (sword2 != null)
			{
				sword2.disableCollider();
				sword2.canHit = false;
			}
			if (!isPlayer)
			{
				weapon.setEnemyAttack(false);
			}
			else
			{
				Constants.isAttackStart = false;
			}
		}
	}

	/// <summary>
	/// canHit is cleared first because Destroy only takes effect at the end of the frame.
	/// </summary>
	public void disableWeaponObject()
	{
		weapon.canHit = false;
		Destroy(weapon.gameObject);
	}

	private void changeAttackState()
	{
		Constants.is_attacking = false;
		Constants.AttackEnabled = true;
	}

	public IEnumerator EnableAttackOnException()
	{
		yield return new WaitForSeconds(3f);
		Constants.AttackEnabled = true;
	}
}
