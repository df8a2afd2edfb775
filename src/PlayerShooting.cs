using System.Collections;
using UnityEngine;

/// <summary>Points the laser at the target and shows it briefly.</summary>
public class PlayerShooting : MonoBehaviour
{
	public GameObject laser;
	public float showTime = 0.1f;

	public void Shoot (GameObject target)
	{
		laser.transform.LookAt(target.transform.position);
		StartCoroutine(ShowLaser());
	}

	IEnumerator ShowLaser ()
	{
		laser.SetActive(true);
		yield return new WaitForSeconds(showTime);
		laser.SetActive(false);
	}
}
