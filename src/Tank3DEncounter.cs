using System;
using UnityEngine;

/// <summary>
/// Trigger that reports its Id once, on the first collider tagged "MoPubManager" to enter.
/// </summary>
public class Tank3DEncounter : MonoBehaviour
{
	public int Id;

	public static Action<int> OnTankEncounter;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (enabled && other.CompareTag("MoPubManager"))
		{
			if (OnTankEncounter != null)
			{
				OnTankEncounter(Id);
			}
			// Disabling the component marks the encounter as used; Unity still delivers trigger
			// messages to disabled scripts, so the check above blocks repeats.
			enabled = false;
		}
	}

	private void OnTriggerExit(Collider other)
	{
	}

	private void OnTriggerStay(Collider other)
	{
	}
}
