/*
 * Runs a two-step turret tutorial: it sums left-turn angles from SingleJoyStickController until
 * they fall below -0.25 and fires OnLeftDone, then sums right-turn angles from zero until they
 * pass 0.25 and fires OnRightDone. Each step fires at most once per instance, since the done flags
 * are never cleared.
 */
using System;
using UnityEngine;

public class Tank3DTurretRotationMonitor : MonoBehaviour
{
	/// <summary>
	/// Starting with an empty delegate lets OnLeftDone() run without a null check when nothing has
	/// subscribed.
	/// </summary>
	public static Action OnLeftDone = delegate
	{
	};

	public static Action OnRightDone = delegate
	{
	};

	private float Left;

	private float Right;

	private float LearnThreshold = 0.25f;

	private bool IsLeftDone;

	private bool IsRightDone;

	private void OnEnable()
	{
		SingleJoyStickController.OnTurnTurretLeft += OnTurnTurretLeft;
		SingleJoyStickController.OnTurnTurretRight += OnTurnTurretRight;
	}

	private void OnDisable()
	{
		SingleJoyStickController.OnTurnTurretLeft -= OnTurnTurretLeft;
		SingleJoyStickController.OnTurnTurretRight -= OnTurnTurretRight;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTurnTurretLeft(float angle)
	{
		if (!IsLeftDone)
		{
			Left += angle;
			if (Left < -LearnThreshold)
			{
				IsLeftDone = true;
				Right = 0f;
				OnLeftDone();
			}
		}
	}

	private void OnTurnTurretRight(float angle)
	{
		if (IsLeftDone && !IsRightDone)
		{
			Right += angle;
			if (Right > LearnThreshold)
			{
				IsRightDone = true;
				OnRightDone();
			}
		}
	}
}
