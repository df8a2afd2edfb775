using System;
using UnityEngine;

/// <summary>Turns its stick's horizontal axis into turret turns: left negative, right positive.</summary>
public class SingleJoyStickController : MonoBehaviour
{
	public static event Action<float> OnTurnTurretLeft = delegate { };
	public static event Action<float> OnTurnTurretRight = delegate { };

	public CNAbstractController stick;

	void Update ()
	{
		float h = stick.GetAxis("Horizontal");
		if (h < 0)
		{
			OnTurnTurretLeft(h);
		}
		else if (h > 0)
		{
			OnTurnTurretRight(h);
		}
	}

	public void ResetControls ()
	{
		stick.SetAxes(0, 0);
	}
}
