/*
 * Handles a shot at a hit object. If the target is not an office worker and still has health, the
 * shooter turns toward it on the horizontal plane, deals damage and puts any AIController into
 * alert and chase. It then triggers the Fire animation and plays the gun sound. After 0.1 s, the
 * target is passed to a child PlayerShooting. Sounds are found by tag in Start. OnEnable shows the
 * gun and caches the shooter, so the component must be enabled before a shot.
 */
using UnityEngine;
using System.Collections;

public class GunFire : MonoBehaviour
{	
	public GameObject Gun;
	public GameObject Muzzle;

	AudioSource gunfiresound;
	AudioSource ReloadSound;

	PlayerShooting player_shoot;


	void Start()
	{
		gunfiresound = GameObject.FindGameObjectWithTag("GunSound").GetComponent<AudioSource>();
		ReloadSound = GameObject.FindGameObjectWithTag("ReloadSound").GetComponent<AudioSource>();
	}


	void OnEnable()
	{
		Gun.SetActive(true);
		// Takes the first PlayerShooting found under this object; indexing the array throws if
		// there is none.
		player_shoot = gameObject.GetComponentsInChildren<PlayerShooting>()[0];
	}

	public void animFireEvent()
	{
	}

	int bullet = 0;

	IEnumerator ShotLaser(GameObject Hit)
	{
		yield return new WaitForSeconds(0.1f);
		player_shoot.Shoot(Hit);
	}

	public void OnGunFired(GameObject Hit, bool isOfficeWorker)
	{
		// Office-worker hits and targets already at zero health are ignored entirely: no turn,
		// damage, sound or bullet count.
		if (!isOfficeWorker && Hit.collider.GetComponent<HealthController>().health > 0)
		{
			// set to player aiming the target
			Vector3 newtarget = Hit.transform.position;
			// The player's own height keeps the turn a pure yaw, so the player never tilts toward the target.
			newtarget.y = transform.position.y;
			transform.LookAt(newtarget);
			
			Hit.collider.GetComponent<HealthController>().getHitWithDamage(5, 1, true);

			AIController ai = Hit.collider.GetComponent<AIController>();
			if( ai != null )
			{
				Hit.collider.GetComponent<AIController>().isAlert = true;
				Hit.collider.GetComponent<AIController>().isNeedToChase = true;
				Hit.collider.GetComponent<AIController>().AttackThreshold = 7;
				
				if( ai.lineofsight != null )
					Hit.collider.GetComponent<AIController>().lineofsight.SetActive(false);
			}


			gameObject.GetComponent<Animator>().SetTrigger("Fire");
			StartCoroutine(ShotLaser(Hit));
			gunfiresound.Play();
			bullet++;
			// Reload plays after every fifth shot: 5, 10, 15 and so on.
			if(bullet % 5 == 0)
			{
				Invoke("playReloadSound",0.3f);
			}
		}
	}

	IEnumerator animatemuzzle()
	{
		Muzzle.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		Muzzle.SetActive(false);

	}

	void playReloadSound()
	{
		ReloadSound.Play();
	}

}
