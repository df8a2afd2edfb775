/*
 * Pins the object to the shared warning-disc height on Start and, each time it is enabled, flips
 * its renderer on and off every BlinkTime seconds.
 */
using System.Collections;
using UnityEngine;

public class BlinkScript : MonoBehaviour
{
	public static float WarningDiscHeight = -0.1f;

	public float BlinkTime;

	private void Start()
	{
		transform.position = new Vector3(transform.position.x, WarningDiscHeight, transform.position.z);
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		StartCoroutine("StartBlinking");
	}

	private void OnDisable()
	{
	}

	private IEnumerator StartBlinking()
	{
		while (true)
		{
			yield return new WaitForSeconds(BlinkTime);
			renderer.enabled = !renderer.enabled;
		}
	}
}
