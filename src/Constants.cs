/*
 * Holds tags, enums and static fields that menu and gameplay scripts read and write directly.
 * Being static, the fields outlive scene loads within one run.
 */
using UnityEngine;

/// <summary>
/// Game-wide state shared by the menu and gameplay scripts. reset() puts a level's state back to
/// its start; the selection, the scene and the launch flags are kept.
/// </summary>
public class Constants
{
	public enum GAME_MODE
	{
		ESCAPE = 0,
		RIOT = 1,
		SNEAK_MISSION = 2
	}

	public enum Android_Scene
	{
		MENU = 0,
		GAMEPLAY = 1
	}

	public enum CAMERA_ANGLE
	{
	}

	public class WeaponInfo
	{
		public int id;
	}

	/// <summary>
	/// These strings must match tags defined in the project. Scenes tags the player with
	/// TANK3D_TAG_PLAYER, and HealthController compares against TANK3D_TAG_ENEMY.
	/// </summary>
	public const string TANK3D_TAG_PLAYER = "Player";
	public const string TANK3D_TAG_ENEMY = "Enemy";
	public const string TANK3D_TAG_ENEMY_WEAPON = "EnemyWeapon";
	public const string TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckpoint";
	public const string TANK3D_TAG_FAMILY = "Family";
	public const string TANK3D_TAG_File = "File";
	public const string TANK3D_TAG_HAMMER = "Hammer";
	public const string TANK3D_TAG_ROD = "Rod";
	public const string TAG_PLAYER_POSITION = "PlayerPosition";

	public static int Selected_Level = 1;
	public static GAME_MODE SelectedGameMode = GAME_MODE.ESCAPE;
	public static Android_Scene Current_Scene = Android_Scene.MENU;
	public static bool OnNextPressed = false;
	public static bool isFirstGameLaunch = true;
	public static bool isPlayPressed = false;
	public static int level = 1;
	public static string IAPEventFlowString = "";
	public static bool isBackButtonDisabled = false;
	public static bool retryWithPromoTank = false;
	public static WeaponInfo discountedWeaponInfo = null;
	public static string Password = "";

	/// <summary>
	/// From here down, each field is one that reset() restores. The fields above are left alone.
	/// </summary>
	public static int tutorialIncremental = 0;
	public static bool tutorialforCartdrive = false;
	public static bool is_inCart = false;
	public static bool is_cart_touched_escape = false;
	public static bool movinfForcart = false;
	public static int NoOfKeys = 0;
	public static bool InDoorCollider = false;
	public static bool DoorOpened = false;
	public static bool firsttimedoorunlocked = false;
	public static bool CardEquiped = false;
	public static int FileCutRemains = 0;
	public static int enemieskilledinSession = 0;
	public static bool family_die = false;
	public static bool AttackEnabled = true;
	public static bool isAttackStart = false;
	public static bool is_attacking = false;
	public static bool PushButtonPressed = false;
	public static bool PullButtonPressed = false;

	public static void reset ()
	{
		tutorialIncremental = 0;
		tutorialforCartdrive = false;
		is_inCart = false;
		is_cart_touched_escape = false;
		movinfForcart = false;
		NoOfKeys = 0;
		InDoorCollider = false;
		DoorOpened = false;
		firsttimedoorunlocked = false;
		CardEquiped = false;
		FileCutRemains = 0;
		enemieskilledinSession = 0;
		family_die = false;
		// AttackEnabled returns to true, matching its initializer, while the others return to
		// false or 0.
		AttackEnabled = true;
		isAttackStart = false;
		is_attacking = false;
		PushButtonPressed = false;
		PullButtonPressed = false;
	}

	public static string Return_Game_Mode ()
	{
		// Yields the enum member's name, for example "ESCAPE".
		return SelectedGameMode.ToString();
	}

	/// <summary>
	/// Wraps each line of text at word boundaries so no line is longer than width characters; a
	/// single word longer than width stands on a line of its own.
	/// </summary>
	public static string ResolveTextSize (string text, int width)
	{
		// Each existing line is wrapped separately, so the text's own line breaks are kept.
		string[] lines = text.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string result = "", line = "";
			foreach (string word in lines[i].Split(' '))
			{
				// The length check keeps a long first word off an empty line. With width 10 and
				// "aa bbb cccc dd", "aa bbb" is 6 characters, and adding cccc would make 11, so
				// the line breaks and the result is "aa bbb\ncccc dd".
				if (line.Length > 0 && line.Length + 1 + word.Length > width)
				{
					result += line + "\n";
					line = word;
				}
				else
				{
					line = line.Length > 0 ? line + " " + word : word;
				}
			}
			// The last partial line is added without a trailing newline.
			lines[i] = result + line;
		}
		return string.Join("\n", lines);
	}
}
