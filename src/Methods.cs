/*
 * Static helpers that play a sound when one exists, and pause or resume the game by setting
 * Time.timeScale to 0 or 1.
 */
using UnityEngine;

public class Methods
{
	public static void playSound (AudioSource source)
	{
		if (source != null)
		{
			source.Play();
		}
	}

	public static void pauseGame ()
	{
		Time.timeScale = 0;
	}

	public static void resumeGame ()
	{
		Time.timeScale = 1;
	}
}
