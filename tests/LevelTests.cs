/*
 * Scenario tests for level mechanics, covering the gun, keyed doors, file cutting, wall breaking,
 * guarded doors, sliding doors and lids, the sink, the password panel, bribing and the gas
 * cylinder. Each test builds its objects in Host.Build, then drives them by sending the Unity
 * message names the components respond to, such as OnTriggerEnter, OnCollisionEnter and button
 * handlers. Simulated time then passes through Host.Step or Host.Run. Several mechanics read or
 * write static Constants values, such as selected level, keys, file cuts and kill counts, and the
 * tests set these values directly before acting.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Creates a named object carrying the given tag, which the mechanics use to recognise players,
	/// enemies and tools.
	/// </summary>
	static GameObject Tagged(string name, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Each sound lives on an object named and tagged after it, and the gun test later finds the
	/// reload and fire sounds by that tag.
	/// </summary>
	static AudioSource Sound(string tag) { return Tagged(tag, tag).AddComponent<AudioSource>(); }

	/// <summary>
	/// Col uses Untagged by default, so such colliders count as neither player, enemy nor tool.
	/// </summary>
	static Collider Col(string name, string tag = "Untagged") { return Tagged(name, tag).AddComponent<BoxCollider>(); }

	/// <summary>
	/// Builds a collision against the given collider with a single contact at (1,2,3), since
	/// collision handlers may read the contact point.
	/// </summary>
	static Collision Hit(Collider by) { return new Collision { collider = by, contacts = new[] { new ContactPoint { point = new Vector3(1, 2, 3) } } }; }

	[Fact]
	public void GunShootsFromTheMinimumLevelAndReloadsAfterEveryFifthShot()
	{
		// The selected level equals MinimumGunLevel, so the first frame is expected to enable the
		// gun and its firing and to hide the knife.
		Constants.Selected_Level = 8;
		GunFire gun = null;
		GameObject knife = null, laser = null;
		Host.Build(() =>
		{
			Sound("GunSound");
			Sound("ReloadSound");
			GameObject player = new GameObject("Player");
			player.AddComponent<Animator>();
			player.AddComponent<PlayerFiring>().enabled = false;
			StickManEscape escape = player.AddComponent<StickManEscape>();
			escape.AttackButton = new GameObject("AttackButton");
			escape.knife = knife = new GameObject("Knife");
			gun = player.AddComponent<GunFire>();
			gun.enabled = false;
			gun.Gun = new GameObject("Gun");
			gun.Gun.SetActive(false);
			PlayerShooting shooting = new GameObject("Shooter").AddComponent<PlayerShooting>();
			shooting.transform.SetParent(player.transform, true);
			shooting.laser = laser = new GameObject("Laser");
			GunEnable enable = new GameObject("GunEnable").AddComponent<GunEnable>();
			enable.MinimumGunLevel = 8;
			enable.GunModule = gun;
		});
		Host.Step(0.05f);
		Assert.True(gun.enabled && gun.Gun.activeSelf);
		Assert.True(gun.GetComponent<PlayerFiring>().enabled);
		Assert.False(knife.activeSelf);
		Host.Step(0.05f);

		GameObject guard = Tagged("Guard", Constants.TANK3D_TAG_ENEMY);
		guard.transform.position = new Vector3(5, 3, 0);
		guard.AddComponent<BoxCollider>();
		HealthController health = guard.AddComponent<HealthController>();
		health.health = 25;
		AIController ai = guard.AddComponent<AIController>();
		ai.lineofsight = new GameObject("Sight");
		GameObject worker = new GameObject("Worker");
		worker.transform.position = new Vector3(9, 0, 0);
		worker.AddComponent<BoxCollider>();
		HealthController workerHealth = worker.AddComponent<HealthController>();

		// One shot takes the guard from 25 to 20, and it alerts the guard, sets its attack
		// threshold to 7 and hides its line of sight.
		gun.SendMessage("OnFireStart");
		Assert.Equal(20f, health.health);
		Assert.True(ai.isAlert && ai.isNeedToChase);
		Assert.Equal(7f, ai.AttackThreshold);
		Assert.False(ai.lineofsight.activeSelf);
		// The guard is at +x from the player, so the gun is expected to turn to a yaw of 90.
		Assert.Equal(90f, gun.transform.eulerAngles.y, 1);
		// The laser appears within two frames of about 0.06 s and is gone again within the
		// following 0.2 s.
		Host.Step(0.06f);
		Host.Step(0.06f);
		Assert.True(laser.activeSelf);
		Host.Run(0.2f, 0.05f);
		Assert.False(laser.activeSelf);

		AudioSource reload = GameObject.FindGameObjectWithTag("ReloadSound").GetComponent<AudioSource>();
		// Three more shots at 5 each leave the guard at 5, and the reload sound has not started.
		for (int i = 0; i < 3; i++) gun.SendMessage("OnFireStart");
		Host.Run(0.5f, 0.05f);
		Assert.False(reload.isPlaying);
		// The fifth shot kills the guard, with 25 - 5 × 5 = 0, starts the reload and counts one
		// kill.
		gun.SendMessage("OnFireStart");
		Host.Run(0.5f, 0.05f);
		Assert.True(reload.isPlaying);
		Assert.Equal(0f, health.health);
		Assert.Equal(1, Constants.enemieskilledinSession);
		// A sixth press while reloading does not hurt the worker and does not play the gun sound,
		// so the count stays at 5.
		gun.SendMessage("OnFireStart");
		Assert.Equal(100f, workerHealth.health);
		Assert.Equal(5, GameObject.FindGameObjectWithTag("GunSound").GetComponent<AudioSource>().PlayCount);
	}

	[Fact]
	public void EachPressAtTheDoorUsesOneKeyAndFreesThePartner()
	{
		// Level 7 matches the popup's msgLevel, so its message text is set from msg.
		Constants.Selected_Level = 7;
		Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
		DoorUnlocking door = null;
		GameObject locked = null, partner = null, escape = null;
		Host.Build(() =>
		{
			GameObject player = Tagged("Player", Constants.TANK3D_TAG_PLAYER);
			// A second locked door with its own popup is added so the test can check that only the
			// touched door shows its message.
			Tagged("OtherDoor", "LockedDoor").AddComponent<keyPopup>().keymsg = new GameObject("OtherMsg").AddComponent<TextMesh>();
			locked = Tagged("LockedDoor", "LockedDoor");
			keyPopup popup = locked.AddComponent<keyPopup>();
			popup.Destroyable = true;
			popup.keymsg = new GameObject("KeyMsg").AddComponent<TextMesh>();
			popup.keymsg.gameObject.SetActive(false);
			popup.keyicon = new GameObject("KeyIcon");
			popup.HandAnim = new GameObject("Hand");
			popup.msgLevel = 7;
			popup.msg = "Find the key";
			partner = new GameObject("Partner");
			partner.AddComponent<NavMeshAgent>().enabled = false;
			partner.AddComponent<civillanCinematics>().enabled = false;
			escape = new GameObject("EscapePoint");
			escape.SetActive(false);
			Tagged("Level7", "Level7").AddComponent<level7EscapePoint>().EscapePoint = escape;
			door = new GameObject("Door").AddComponent<DoorUnlocking>();
			door.player = player;
			door.PlayerPartner = partner;
			door.DoorOpened = door.gameObject.AddComponent<AudioSource>();
			door.DoorUnlockedText = new GameObject("Unlocked").AddComponent<TextMesh>();
			door.DoorUnlockedText.gameObject.SetActive(false);
			door.No_of_key = new GameObject("Keys").AddComponent<TextMesh>();
		});
		// Keys are set after Build, and the first frame shows the count as text.
		Constants.NoOfKeys = 2;
		Host.Step(0.1f);
		Assert.Equal("2", door.No_of_key.text);
		Assert.Equal("Find the key", locked.GetComponent<keyPopup>().keymsg.text);
		// Touching the locked door shows its message, which then hides after about 5 s.
		locked.SendMessage("OnTriggerEnter", door.player.AddComponent<CapsuleCollider>());
		Assert.True(locked.GetComponent<keyPopup>().keymsg.gameObject.activeSelf);
		Host.Run(5.1f, 0.1f);
		Assert.False(locked.GetComponent<keyPopup>().keymsg.gameObject.activeSelf);

		// Outside the door collider, opening spends no key.
		door.OpenTheDoor();
		Assert.Equal(2, Constants.NoOfKeys);
		Constants.InDoorCollider = true;
		// Inside the collider, two calls spend only one of the two keys, hide the locked door,
		// free the partner and show the escape point.
		door.OpenTheDoor();
		door.OpenTheDoor();
		Assert.Equal(1, Constants.NoOfKeys);
		Assert.False(locked.activeSelf);
		Assert.True(door.gameObject.activeSelf);
		Assert.True(door.DoorUnlockedText.gameObject.activeSelf);
		Assert.True(partner.GetComponent<NavMeshAgent>().enabled);
		Assert.True(partner.GetComponent<civillanCinematics>().ismovingPartnerLevel);
		Assert.True(escape.activeSelf);
		Assert.True(Constants.DoorOpened);
		// The unlocked text hides after about 2 s.
		Host.Run(2.1f, 0.1f);
		Assert.False(door.DoorUnlockedText.gameObject.activeSelf);
		// With the locked door active again and the player inside, another opening is expected to
		// deactivate the door object itself.
		Constants.InDoorCollider = true;
		locked.SetActive(true);
		door.OpenTheDoor();
		Assert.False(door.gameObject.activeSelf);
	}

	[Fact]
	public void FileCutsHammeredWallsAndGuardedDoors()
	{
		DoorCut cut = null;
		level1doorcut cut1 = null;
		Wallbreak wall = null;
		Door door = null;
		GameObject file = null;
		Host.Build(() =>
		{
			Sound("FileCutSound");
			Sound("WallBreakSound");
			cut = new GameObject("Bars").AddComponent<DoorCut>();
			cut.gameObject.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			cut.gameObject.AddComponent<HingeJoint>();
			cut1 = new GameObject("CellDoor").AddComponent<level1doorcut>();
			cut1.gameObject.AddComponent<HingeJoint>();
			wall = new GameObject("Wall").AddComponent<Wallbreak>();
			wall.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			door = new GameObject("GateDoor").AddComponent<Door>();
			door.gameObject.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			door.wall = Col("Wall");
			file = Tagged("File", Constants.TANK3D_TAG_File);
		});
		// After the first frame, the door is expected to ignore collisions with its assigned wall
		// collider.
		Host.Step(0.1f);
		Assert.True(Physics.GetIgnoreCollision(door.wall, door.GetComponent<Collider>()));

		// With two cuts remaining, a file hit on the bars takes the count to 1, removes the hinge
		// on the next frame and frees the rigidbody within about 2 s.
		Constants.FileCutRemains = 2;
		Collision fileHit = Hit(file.AddComponent<BoxCollider>());
		cut.gameObject.SendMessage("OnCollisionEnter", fileHit);
		Assert.Equal(1, Constants.FileCutRemains);
		Host.Step(0.1f);
		Assert.Null(cut.GetComponent<HingeJoint>());
		Host.Run(2.1f, 0.1f);
		Assert.Equal(RigidbodyConstraints.None, cut.GetComponent<Rigidbody>().constraints);
		// A second hit on bars that are already cut does not change the count.
		cut.gameObject.SendMessage("OnCollisionEnter", fileHit);
		Assert.Equal(1, Constants.FileCutRemains);
		// Cutting the cell door uses the last cut, and the file is hidden within about 2.2 s.
		cut1.gameObject.SendMessage("OnCollisionEnter", fileHit);
		Assert.Equal(0, Constants.FileCutRemains);
		Host.Run(2.2f, 0.1f);
		Assert.False(file.activeSelf);

		Collision hammer = Hit(Col("Hammer", Constants.TANK3D_TAG_HAMMER));
		// Two hammer hits and an untagged stone hit keep the wall kinematic, so stone hits do not
		// count.
		for (int i = 0; i < 2; i++) wall.gameObject.SendMessage("OnCollisionEnter", hammer);
		wall.gameObject.SendMessage("OnCollisionEnter", Hit(Col("Stone")));
		Assert.True(wall.GetComponent<Rigidbody>().isKinematic);
		// The third hammer hit breaks the wall and disables the Wallbreak component.
		wall.gameObject.SendMessage("OnCollisionEnter", hammer);
		Assert.False(wall.GetComponent<Rigidbody>().isKinematic);
		Assert.False(wall.enabled);

		// A player collision keeps the door frozen, and only an enemy collision releases its
		// constraints.
		door.gameObject.SendMessage("OnCollisionEnter", Hit(Col("Prisoner", Constants.TANK3D_TAG_PLAYER)));
		Assert.Equal(RigidbodyConstraints.FreezeAll, door.GetComponent<Rigidbody>().constraints);
		door.gameObject.SendMessage("OnCollisionEnter", Hit(Col("Guard", Constants.TANK3D_TAG_ENEMY)));
		Assert.Equal(RigidbodyConstraints.None, door.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void SlidingDoorsLidsAndTheSink()
	{
		GameObject player = null, pivot = null;
		doorslidingscript sliding = null;
		Host.Build(() =>
		{
			player = Tagged("Player", Constants.TANK3D_TAG_PLAYER);
			player.AddComponent<Controller3DExample>().enabled = false;
			sliding = new GameObject("Sliding").AddComponent<doorslidingscript>();
			sliding.transform.position = new Vector3(0, 0, 3);
			pivot = new GameObject("LidPivot");
			rotate_lid lid = new GameObject("Lid").AddComponent<rotate_lid>();
			lid.pivot = pivot; lid.angle = 80; lid.time = 0.5f;
			new GameObject("Sink").AddComponent<Disassamble_Sink>();
		});
		// At the player's starting distance of 3, the sliding door stays at y 0, and when the
		// player is moved 6 away it rises past 0.5.
		Host.Run(1.2f, 0.1f);
		Assert.Equal(0f, sliding.transform.localPosition.y);
		player.transform.position = new Vector3(0, 0, -3);
		Host.Run(1.2f, 0.1f);
		Assert.True(sliding.transform.localPosition.y > 0.5f);

		Collider body = player.AddComponent<CapsuleCollider>();
		GameObject.Find("Lid").SendMessage("OnTriggerEnter", body);
		Host.Run(0.6f, 0.1f);
		// With angle 80 and time 0.5, the pivot reaches a yaw of 80 within 0.6 s of entry and
		// returns to 0 within 0.6 s of exit.
		Assert.Equal(80f, pivot.transform.eulerAngles.y, 1);
		GameObject.Find("Lid").SendMessage("OnTriggerExit", body);
		Host.Run(0.6f, 0.1f);
		Assert.Equal(0f, pivot.transform.eulerAngles.y, 1);

		// Staying in the sink trigger sets the player's sink-in-hand flag, and exiting clears it.
		GameObject.Find("Sink").SendMessage("OnTriggerStay", body);
		Assert.True(player.GetComponent<Controller3DExample>().is_sink_in_hand);
		GameObject.Find("Sink").SendMessage("OnTriggerExit", body);
		Assert.False(player.GetComponent<Controller3DExample>().is_sink_in_hand);
	}

	[Fact]
	public void PasswordTakesFourDigitsAndARightCodeCompletesTheLevel()
	{
		Constants.Selected_Level = 9;
		passwordpanel panel = null;
		GameObject laser = null, room = null;
		passwordButton[] digits = new passwordButton[5];
		Host.Build(() =>
		{
			Sound("WrongPassword");
			Sound("CorrectPassword");
			// The stored code is 4aB1 while the buttons are named with the other letter case, so
			// the later correct result shows the check ignores letter case.
			new GameObject("LevelSpawnDef").AddComponent<LevelSpawnDef>().password = "4aB1";
			room = Tagged("ComputerRoom", "ComputerRoom");
			room.AddComponent<BoxCollider>();
			laser = Tagged("Laser", "LaserFence");
			panel = new GameObject("PasswordPanel").AddComponent<passwordpanel>();
			AnimateTweenUsingPositionArray slide = panel.gameObject.AddComponent<AnimateTweenUsingPositionArray>();
			slide.positions = new[] { Vector3.zero, new Vector3(0, 800, 0) };
			panel.Password = new GameObject("Entered").AddComponent<TextMesh>();
			panel.Correct = new GameObject("Correct").AddComponent<TextMesh>();
			panel.Wrong = new GameObject("Wrong").AddComponent<TextMesh>();
			panel.Correct.gameObject.SetActive(false);
			panel.Wrong.gameObject.SetActive(false);
			panel.currentHint = new GameObject("Hints").AddComponent<HintsSerialActivation>();
			panel.currentHint.Hints = new HintDesc[0];
			panel.currentHint.enabled = false;
			panel.hud = new GameObject("Hud").AddComponent<HudScript>();
			panel.hud.hudItems = new GameObject("Items");
			panel.hud.levelCompletePanel = new GameObject("Complete");
			panel.hud.levelCompletePanel.SetActive(false);
			string[] names = { "4", "A", "b", "1", "9" };
			for (int i = 0; i < 5; i++)
			{
				digits[i] = new GameObject(names[i]).AddComponent<passwordButton>();
				digits[i].Password = panel.Password;
			}
		});
		Host.Step(0.1f);
		// Five presses give only four characters, so the last button's 9 is not added.
		foreach (passwordButton d in digits) d.SendMessage("OnNumberPressed");
		Assert.Equal("4Ab1", panel.Password.text);
		// A back press removes one character, leaving 4Ab.
		panel.SendMessage("OnBackPressed");
		Assert.Equal("4Ab", panel.Password.text);

		// While the wrong message shows, time runs at scale 1, and about 0.5 s later the message
		// hides and the pause of 0 returns with the entry kept.
		panel.SendMessage("PauseGame");
		panel.SendMessage("CheckPassword");
		Assert.True(panel.Wrong.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Host.Run(0.6f, 0.1f);
		Assert.False(panel.Wrong.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("4Ab", panel.Password.text);

		// Adding 1 gives 4Ab1, which is accepted, turns off the laser fence and disables the
		// computer room collider.
		digits[3].SendMessage("OnNumberPressed");
		panel.SendMessage("CheckPassword");
		Assert.True(panel.Correct.gameObject.activeSelf);
		Assert.False(laser.activeSelf);
		Assert.False(room.GetComponent<BoxCollider>().enabled);
		// About 1 s after success the correct message hides and the hint number moves to 1, and a
		// further 1 s shows level complete and unlocks level 10.
		Host.Run(1.1f, 0.1f);
		Assert.False(panel.Correct.gameObject.activeSelf);
		Assert.Equal(1, panel.currentHint.currentHintnumber);
		Assert.False(panel.hud.levelCompletePanel.activeSelf);
		Host.Run(1f, 0.1f);
		Assert.True(panel.hud.levelCompletePanel.activeSelf);
		Assert.True(PreferenceManager.isLevelUnlocked(10));

		// Backing out of the panel from a paused state clears the entry and restores time scale 1.
		panel.SendMessage("PauseGame");
		panel.SendMessage("BackFromPanel");
		Assert.Equal("", panel.Password.text);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BribeSendsTheGuardAwayOnlyWithEnoughCash()
	{
		shoutScript shout = null;
		GameObject guard = null;
		Host.Build(() =>
		{
			shout = new GameObject("Shout").AddComponent<shoutScript>();
			shout.ShoutSprite = new GameObject("ShoutSprite");
			shout.BribeText = new GameObject("BribeText");
			shout.BribeText.SetActive(false);
			shout.Position = new GameObject("Corner").transform;
			shout.Position.position = new Vector3(9, 0, 9);
			guard = Tagged("Guard", Constants.TANK3D_TAG_ENEMY);
			guard.AddComponent<EnemyPetrol>();
			guard.AddComponent<MoveToIdlePosition>().enabled = false;
			guard.AddComponent<AIController>();
			guard.AddComponent<NavMeshAgent>();
			guard.AddComponent<Animator>();
		});
		// With 49 cash, the bribe is refused, shows the bribe text for about 2 s and leaves the
		// guard patrolling.
		PreferenceManager.setPlayerCash(49);
		shout.OnShoutPressed();
		Assert.True(shout.BribeText.activeSelf);
		Assert.True(guard.GetComponent<EnemyPetrol>().enabled);
		Host.Run(2.1f, 0.1f);
		Assert.False(shout.BribeText.activeSelf);

		// With 60 cash, 50 is taken, leaving 10, the shout object is hidden, and the guard stops
		// patrolling and chasing and walks to the corner within 5 s.
		PreferenceManager.setPlayerCash(60);
		shout.OnShoutPressed();
		Assert.Equal(10, PreferenceManager.getPlayerCash());
		Assert.False(shout.gameObject.activeSelf);
		Assert.False(guard.GetComponent<EnemyPetrol>().enabled);
		Assert.True(guard.GetComponent<MoveToIdlePosition>().enabled);
		Assert.False(guard.GetComponent<AIController>().enabled);
		Host.Run(5f, 0.1f);
		Assert.Equal(new Vector3(9, 0, 9), guard.transform.position);
	}

	[Fact]
	public void GasCylinderCountsDownThenHurtsEveryEnemy()
	{
		gasCylinderScript gas = null;
		HealthController a = null, b = null;
		Host.Build(() =>
		{
			gas = new GameObject("Gas").AddComponent<gasCylinderScript>();
			gas.gameObject.AddComponent<AudioSource>();
			gas.CylinderSprite = new GameObject("CylinderSprite");
			gas.timePanel = new GameObject("TimePanel");
			gas.timePanel.SetActive(false);
			gas.GasCylinder = (GameObject)Resources.Load("GasCylinder", typeof(GameObject));
			gas.Player = new GameObject("Player");
			gas.Player.transform.position = new Vector3(2, 0, 2);
			gas.Remtime = new GameObject("Remaining").AddComponent<TextMesh>();
			// Timer 3 sets the countdown, and guard B starts at 150 health so that the area damage
			// leaves it alive.
			gas.Timer = 3;
			a = Tagged("GuardA", Constants.TANK3D_TAG_ENEMY).AddComponent<HealthController>();
			b = Tagged("GuardB", Constants.TANK3D_TAG_ENEMY).AddComponent<HealthController>();
			b.health = 150;
		});
		// Using the cylinder shows the timer panel reading 3 and spawns the cylinder at the
		// player's position with y set to 0.2.
		gas.SendMessage("UseCylinder");
		Assert.Equal("3", gas.Remtime.text);
		Assert.True(gas.timePanel.activeSelf);
		GameObject cylinder = GameObject.Find("GasCylinder(Clone)");
		Assert.Equal(new Vector3(2, 0.2f, 2), cylinder.transform.position);
		// After about 2 s the timer reads 1 and no damage has been dealt yet.
		Host.Run(2.05f, 0.1f);
		Assert.Equal("1", gas.Remtime.text);
		Assert.Equal(100f, a.health);
		// When the countdown ends, each enemy takes 100, so A goes from 100 to 0 and B from 150 to
		// 50, only A counts as a kill, and both the cylinder and the gas object are hidden.
		Host.Run(2.5f, 0.1f);
		Assert.Equal(0f, a.health);
		Assert.Equal(50f, b.health);
		Assert.False(cylinder.activeSelf);
		Assert.False(gas.gameObject.activeSelf);
		Assert.Equal(1, Constants.enemieskilledinSession);
	}
}
