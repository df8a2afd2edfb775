/*
 * Holds per-level setup data filled in on the scene: spawn points, level rules such as duration
 * and escape or weapon modes, and arrays of placed objects such as doors, keys, bombs and gas
 * cylinders. Its only behaviour is copying the level's password into the static Constants.Password
 * on Start, so when several instances exist, the last one to start decides the shared value.
 */
using UnityEngine;

public class LevelSpawnDef : MonoBehaviour
{
	public Transform playerPosition;

	public Transform wifePosition;

	public Transform GirlFriendPosition;

	public LevelPositionData[] positions;

	public int levelDuration = 180;

	public string levelDescription;

	public string Target_Tag;

	public bool isEscapeLevel;

	public Transform EscapeCheckPint;

	public Transform SafeArea;

	public bool initaL_check_point;

	public float runThreshold;

	public Transform initaL_check_pos;

	public Transform lockedDoor;

	public bool MovingPartnerLevel;

	public bool isGrenadeLevel;

	public bool thirdCheckPoint;

	public bool isGasCylinderLevel;

	public bool ComputerRoomLevel;

	public Transform[] CCTVCameraPos;

	public Transform ComputerRoomPos;

	public bool WeaponLevel;

	public bool CCTVFirstLevel;

	public bool FirstLaserLevel;

	public Constants.CAMERA_ANGLE CameraAngle;

	public Transform[] LaserFencePos;

	public HintDesc[] PopUpDes;

	public Transform CardPosition;

	public Transform[] LockedDoors;

	public Transform[] Keys;

	public Transform[] TimeBombs;

	public Transform[] BlockedDoors;

	public Transform[] Gas_Cylinders;

	public Transform[] GuardDoors;

	public TextMesh[] TextOnWall;

	public string password;

	/// <summary>The level's password is the one the password panel checks.</summary>
	void Start ()
	{
		Constants.Password = password;
	}

	public Transform TelePort;
}
