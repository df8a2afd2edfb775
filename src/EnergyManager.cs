using System;
using UnityEngine;

/// <summary>
/// Energy to play, 0 to 10, starting full. One point comes back every 600 s of real time; the
/// time of the last point is kept in PlayerPrefs, so energy also comes back while the game is
/// closed.
/// </summary>
public class EnergyManager
{
	public const int MAX_ENERGY = 10;
	public const int SECONDS_PER_ENERGY = 600;

	static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

	static long LastPointTime
	{
		get { return long.Parse(PlayerPrefs.GetString("EnergyTime", Now.ToString())); }
		set { PlayerPrefs.SetString("EnergyTime", value.ToString()); }
	}

	/// <summary>Adds the points earned since the last one, up to the cap.</summary>
	static int Regenerate ()
	{
		int energy = PlayerPrefs.GetInt("Energy", MAX_ENERGY);
		long last = LastPointTime, now = Now;
		if (energy >= MAX_ENERGY)
		{
			return energy;
		}
		int earned = (int)((now - last) / SECONDS_PER_ENERGY);
		if (earned > 0)
		{
			energy = Mathf.Min(MAX_ENERGY, energy + earned);
			LastPointTime = energy >= MAX_ENERGY ? now : last + earned * SECONDS_PER_ENERGY;
			PlayerPrefs.SetInt("Energy", energy);
		}
		return energy;
	}

	public static float EnergyValue { get { return Regenerate(); } }

	public static bool HasEnoughEnergyToPlay () { return Regenerate() >= 1; }

	public static void UseEnergy ()
	{
		int energy = Regenerate();
		// A full bar starts its regeneration clock at the first point spent.
		if (energy >= MAX_ENERGY) LastPointTime = Now;
		PlayerPrefs.SetInt("Energy", Mathf.Max(0, energy - 1));
	}

	public static void incEnergy ()
	{
		PlayerPrefs.SetInt("Energy", Mathf.Min(MAX_ENERGY, Regenerate() + 1));
	}

	/// <summary>Seconds until the next point comes back; 0 when full.</summary>
	public static float RemainingSeconds
	{
		get
		{
			if (Regenerate() >= MAX_ENERGY) return 0;
			return Mathf.Max(0, SECONDS_PER_ENERGY - (Now - LastPointTime));
		}
	}
}
