/*
 * Plain data component a level scene fills in: where the player, partners and enemies start, what
 * civilians, hurdles, cars and pickups exist, and where cameras, snipers, lasers, fences and
 * searchlights go, plus flags and values for the win and fail rules. It has no methods, so these
 * values only take effect when other code reads them.
 */
using UnityEngine;

public class StickManSpawnDef : MonoBehaviour
{
	public GameObject President;

	public GameObject FirstLady;

	public GameObject PlayerGolfCart;

	public GameObject selfieDirection;

	public GameObject[] SelfiPositions;

	public bool LevelFailOnPlayerDetection;

	public int InitialCamType;

	public Transform playerPosition;

	public GameObject TutorialColliderObj;

	public Transform friendPosition;

	public Transform wifePosition;

	public LevelPositionData[] positions;

	public Civilians_requirements[] civilians;

	public hurdlesData[] hurdle_positions;

	public GameObject[] cars;

	/// <summary>
	/// Defaults to 180, the same as LevelSpawnDef.levelDuration.
	/// </summary>
	public int levelDuration = 180;

	public string levelDescription;

	public string Target_Tag;

	public bool isEscapeLevel;

	public bool EscapeAfterKillAll;

	public Transform EscapeCheckPint;

	public Transform SafeArea;

	public float runThreshold;

	public Constants.CAMERA_ANGLE CameraAngle;

	public HintDesc[] PopUpDes;

	public Transform HammerPos;

	public Transform WrenchPos;

	public Transform Bat;

	public Transform GameCompleteObject;

	public Transform Key;

	public Transform firstAid;

	public Transform foodItem;

	public Transform[] WrongKey;

	public Transform Lever;

	public Transform TelePort;

	public int finalDestRoomNo;

	public Transform[] CameraPositions;

	public Transform PlayerCamPos;

	public Transform ComputerRoomPos;

	public Transform[] SniperPositions;

	public GameObject[] FencePositions;

	public GameObject[] LaserPositions;

	public Transform[] SearchLightPositions;

	public Transform[] InvisibleLaserPositions;

	public TextMesh[] TextOnWall;

	/// <summary>
	/// Unlike LevelSpawnDef, this class does not copy its password into Constants.Password.
	/// </summary>
	public string password;

	public bool GuardKeyLevel;

	public bool ElectricFenceLevel;

	public Transform CardPosition;

	public Transform GasCylinder;

	public Transform DiamondPosition;

	public int RewardType;

	public Transform TimeBomb;

	public Transform KnifePos;

	public Transform SecondCameraPos;

	public bool level_complete_all_enemies_killed;
}
