/*
 * Gives each saved value a getter and setter over a fixed PlayerPrefs key, so reads fall back to
 * the default written here when nothing is stored. Per-level and per-item values append the number
 * to a base key. Boolean values are stored as 1 or 0 ints.
 */
using UnityEngine;

/// <summary>
/// The saved game, kept in PlayerPrefs. Tutorial flags hold 1 once the tutorial is done.
/// </summary>
public class PreferenceManager
{
	/// <summary>
	/// Getters default to 0 for not done, and setters here only ever write 1, so no method in this
	/// class clears a tutorial flag.
	/// </summary>
	public static int getMovementtutorial () { return PlayerPrefs.GetInt("MovementTutorial", 0); }
	public static void setMovementtutorial () { PlayerPrefs.SetInt("MovementTutorial", 1); }
	public static int getJumpTutorial () { return PlayerPrefs.GetInt("JumpTutorial", 0); }
	public static void setJumpTutorial () { PlayerPrefs.SetInt("JumpTutorial", 1); }
	public static int getSneakTutorial () { return PlayerPrefs.GetInt("SneakTutorial", 0); }
	public static void setSneakTutorial () { PlayerPrefs.SetInt("SneakTutorial", 1); }
	public static int getcarttutorial () { return PlayerPrefs.GetInt("CartTutorial", 0); }
	public static void SetSuperMoveTutorial () { PlayerPrefs.SetInt("SuperMoveTutorial", 1); }

	/// <summary>
	/// Defaults to 1, so a fresh install counts as a first launch until setFirstLaunch writes 0.
	/// </summary>
	public static bool isFirstLaunch () { return PlayerPrefs.GetInt("FirstLaunch", 1) == 1; }
	public static void setFirstLaunch () { PlayerPrefs.SetInt("FirstLaunch", 0); }
	public static void SetCineMaticHasPlayed () { PlayerPrefs.SetInt("CinematicPlayed", 1); }

	/// <summary>
	/// The key is the base name plus the number, for example level 3 uses LevelUnlocked3. Every
	/// level reads as locked, level 1 included, until setLevelUnlocked writes it.
	/// </summary>
	public static bool isLevelUnlocked (int level) { return PlayerPrefs.GetInt("LevelUnlocked" + level, 0) == 1; }
	public static void setLevelUnlocked (int level) { PlayerPrefs.SetInt("LevelUnlocked" + level, 1); }

	public static bool isItemBought (int item) { return PlayerPrefs.GetInt("ItemBought" + item, 0) == 1; }
	public static void setitemBought (int item) { PlayerPrefs.SetInt("ItemBought" + item, 1); }
	/// <summary>
	/// Defaults to 0, which matches no store item, since items are numbered from 1.
	/// </summary>
	public static int getItemEquipped () { return PlayerPrefs.GetInt("ItemEquipped", 0); }
	public static void setItemEquipped (int item) { PlayerPrefs.SetInt("ItemEquipped", item); }
	/// <summary>The equipped store item is the weapon.</summary>
	public static int getWeaponEquipped () { return getItemEquipped(); }

	public static int getPlayerCoins () { return PlayerPrefs.GetInt("PlayerCoins", 0); }
	public static int getPlayerCash () { return PlayerPrefs.GetInt("PlayerCash", 0); }
	public static void setPlayerCash (int cash) { PlayerPrefs.SetInt("PlayerCash", cash); }

	/// <summary>
	/// The escape level starts at 1 when nothing is saved.
	/// </summary>
	public static int getEscapeLevel () { return PlayerPrefs.GetInt("EscapeLevel", 1); }
	public static void setEscapeLevel (int level) { PlayerPrefs.SetInt("EscapeLevel", level); }

	public static int getXP_LEVEL () { return PlayerPrefs.GetInt("XP_LEVEL", 1); }

	/// <summary>
	/// Returns the XP level; a gets the points earned toward the next level and b the points that
	/// level needs (never 0).
	/// </summary>
	public static int getXP_LEVEL (ref int a, ref int b)
	{
		int level = getXP_LEVEL();
		// Each level needs level × 100 points, so the default level 1 needs 100.
		b = level * 100;
		// Stored points are clamped into range. For example, at level 3 with 450 points stored, b
		// is 300 and a is also 300.
		a = Mathf.Clamp(PlayerPrefs.GetInt("XP_POINTS", 0), 0, b);
		return level;
	}

	public static bool AdsRemoved
	{
		// Any stored value other than 1 reads as false.
		get { return PlayerPrefs.GetInt("AdsRemoved", 0) == 1; }
		set { PlayerPrefs.SetInt("AdsRemoved", value ? 1 : 0); }
	}

	public static bool HasRatedUs
	{
		get { return PlayerPrefs.GetInt("HasRatedUs", 0) == 1; }
		set { PlayerPrefs.SetInt("HasRatedUs", value ? 1 : 0); }
	}
}
