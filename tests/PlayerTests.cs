/*
 * Drives the player on a loaded level through a virtual joystick, SendMessage calls that stand in
 * for animation events, button presses and physics callbacks. It then advances the clock with
 * Host.Step and Host.Run and checks animator parameters, transforms, static Constants flags and UI
 * objects. Every test starts with Level, which fills g and anim; the Trigger and Visible helpers
 * depend on them. Several assertions read static Constants values set earlier in the same test, so
 * the order of steps inside a test matters.
 */
using Example;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	/// <summary>
	/// Scene handle for the running test, set by Level and read by Visible and every assertion.
	/// </summary>
	Scenes.Gameplay g;
	Animator anim;

	/// <summary>
	/// Selected_Level and the movement tutorial preference are written before Scenes.Level builds
	/// the scene, so the level starts with them in place. One 0.05 s step then lets the new scene
	/// run a frame before any input is given.
	/// </summary>
	Scenes.Gameplay Level(int level)
	{
		Constants.Selected_Level = level;
		PreferenceManager.setMovementtutorial();
		g = Scenes.Level();
		anim = g.controller.playerAnim;
		Host.Step(0.05f);
		return g;
	}

	/// <summary>
	/// Each call makes a new object, so an enter and its matching exit use different colliders that
	/// share only a name. The player's handlers tell them apart by that name or tag.
	/// </summary>
	static Collider Trigger(string name, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.isTrigger = true;
		return c;
	}

	/// <summary>
	/// Returns the one active object in g.collide.gos, or null when none is active. The Assert.Null
	/// inside the loop fails the test as soon as a second active object is found.
	/// </summary>
	GameObject Visible()
	{
		GameObject shown = null;
		foreach (GameObject b in g.collide.gos) if (b.activeSelf) { Assert.Null(shown); shown = b; }
		return shown;
	}

	[Fact]
	public void StickTurnsThePlayerTowardTheCameraRelativeDirectionAndRuns()
	{
		Level(5);
		// The camera pivot is turned 90 degrees, so the stick is read relative to the camera and
		// forward on the stick becomes a world heading of 90.
		g.controller.CameraPivot.transform.eulerAngles = new Vector3(0, 90, 0);
		g.joystick.SetAxes(0, 1);
		Host.Step(0.05f);
		// Two steps give the turn time to settle before the heading is checked to one decimal.
		Host.Step(0.05f);
		Assert.Equal(90f, g.player.transform.eulerAngles.y, 1);
		Assert.Equal(0, anim.GetInteger("State"));
		g.joystick.SetAxes(0.8f, 0.8f);
		Host.Step(0.05f);
		Host.Step(0.05f);
		// A stick of (0.8, 0.8) points 45 degrees right of camera forward: 90 + 45 = 135.
		Assert.Equal(135f, g.player.transform.eulerAngles.y, 1);
		Assert.Equal(1, anim.GetInteger("State"));
		// Translate is the stick length times 6: sqrt(0.64 + 0.64) = sqrt(1.28) ≈ 1.131, times 6 ≈
		// 6.79. At this length State is 1, footsteps play and the camera follow is on.
		Assert.Equal(Mathf.Sqrt(1.28f) * 6f, anim.GetFloat("Translate"), 3);
		Assert.True(g.controller.footsteps.isPlaying);
		Assert.Equal(Follow.ObjecState.ENABLED, g.controller.CameraFollowObject.State);

		g.joystick.SetAxes(0.1f, 0.5f);
		Host.Step(0.05f);
		Assert.Equal(0, anim.GetInteger("State"));
		// sqrt(0.01 + 0.25) = sqrt(0.26) ≈ 0.51, times 6 ≈ 3.06. This is still movement, but at
		// walking State 0, with footsteps stopped and the camera follow disabled.
		Assert.Equal(Mathf.Sqrt(0.26f) * 6f, anim.GetFloat("Translate"), 3);
		Assert.False(g.controller.footsteps.isPlaying);
		Assert.Equal(Follow.ObjecState.DISABLED, g.controller.CameraFollowObject.State);

		// The stick length here is sqrt(0.0722) ≈ 0.27, which gives Translate 0 and no turn. The
		// heading stays at the previous input: 90 + atan2(0.1, 0.5) ≈ 90 + 11.3 = 101.3.
		g.joystick.SetAxes(0.19f, -0.19f);
		Host.Step(0.05f);
		Assert.Equal(0f, anim.GetFloat("Translate"));
		Assert.Equal(90f + Mathf.Atan2(0.1f, 0.5f) * Mathf.Rad2Deg, g.player.transform.eulerAngles.y, 1);

		// After one step a height of -0.3 is put back to 0, with x and z unchanged.
		g.player.transform.position = new Vector3(1, -0.3f, 2);
		Host.Step(0.05f);
		Assert.Equal(new Vector3(1, 0, 2), g.player.transform.position);
	}

	[Fact]
	public void OnALadderTheStickOnlyPicksTheClimbDirection()
	{
		Level(5);
		// With ClimbLadderUp set, the stick's vertical axis picks ladderUp or ladderDown. It does
		// not turn the player, so the heading stays 0.
		anim.SetBool("ClimbLadderUp", true);
		g.joystick.SetAxes(0, -1);
		Host.Step(0.05f);
		Assert.True(anim.GetBool("ladderDown"));
		Assert.False(anim.GetBool("ladderUp"));
		Assert.Equal(0f, g.player.transform.eulerAngles.y, 1);
		g.joystick.SetAxes(0, 1);
		Host.Step(0.05f);
		Assert.True(anim.GetBool("ladderUp"));
		g.joystick.SetAxes(0, 0);
		Host.Step(0.05f);
		Assert.False(anim.GetBool("ladderUp"));
		Assert.False(g.player.GetComponent<Rigidbody>().useGravity);
		// OnLadderUp toggles the climb, so here it ends it and gives the rigidbody its gravity
		// back.
		g.player.SendMessage("OnLadderUp");
		Assert.False(anim.GetBool("ClimbLadderUp"));
		Assert.True(g.player.GetComponent<Rigidbody>().useGravity);
	}

	[Fact]
	public void TheTriggerNameDecidesTheOneVisibleActionButton()
	{
		Level(5);
		// With no trigger active, the jump button is the default and only visible action button.
		Assert.Same(g.collide.JumpButton, Visible());
		g.player.SendMessage("OnTriggerEnter", Trigger("Crate_01"));
		Assert.Same(g.collide.ClimbOnObstacleButton, Visible());
		Host.Run(0.6f, 0.05f);
		// After 0.6 s the climb-obstacle button has moved onto the balance button's spot.
		Assert.Equal(g.collide.balanceButton.transform.position, g.collide.ClimbOnObstacleButton.transform.position);
		g.player.SendMessage("OnTriggerExit", Trigger("Crate_01"));
		Assert.Same(g.collide.JumpButton, Visible());

		g.player.SendMessage("OnTriggerEnter", Trigger("Block_A"));
		Assert.Same(g.collide.HandJumpButton, Visible());
		g.player.SendMessage("OnTriggerEnter", Trigger("playerHurdle"));
		Assert.Same(g.collide.SneakButton, Visible());
		// The object is created inactive; the rope trigger and then the climbActivator stay
		// callback are each expected to switch it back on.
		GameObject ladderUp = new GameObject("LadderUp") { tag = "ladderUp1" };
		ladderUp.SetActive(false);
		g.player.SendMessage("OnTriggerEnter", Trigger("ropeCollider"));
		Assert.Same(g.collide.rope, Visible());
		Assert.True(ladderUp.activeSelf);
		ladderUp.SetActive(false);
		g.player.SendMessage("OnTriggerStay", Trigger("climbActivator"));
		Assert.True(ladderUp.activeSelf);
		// A trigger named left keeps the rope button, while one named right swaps it for the
		// ladder button.
		g.player.SendMessage("OnTriggerEnter", Trigger("left"));
		Assert.Same(g.collide.rope, Visible());
		g.player.SendMessage("OnTriggerEnter", Trigger("right"));
		Assert.Same(g.collide.ladder, Visible());
		g.player.SendMessage("OnTriggerEnter", Trigger("crawlCollider"));
		Assert.Same(g.collide.crawlButton, Visible());
		g.player.SendMessage("OnTriggerEnter", Trigger("boxCollider"));
		// The boxCollider trigger hides every action button and sets slowWalk; leaving it brings
		// the jump button back.
		Assert.Null(Visible());
		Assert.True(anim.GetBool("slowWalk"));
		g.player.SendMessage("OnTriggerExit", Trigger("boxCollider"));
		Assert.Same(g.collide.JumpButton, Visible());
	}

	[Fact]
	public void ButtonMovesSetTheirAnimationsAndAPressWhileCrawlingOutsideOnlyEndsTheCrawl()
	{
		Level(5);
		// Each button move either fires an animator trigger or flips a bool. The ladder and rope
		// moves toggle, so sending OnLadderUp twice leaves ClimbLadderUp false.
		g.player.SendMessage("OnObjectClimbStart");
		Assert.Contains("ClimbOnObject", anim.triggers);
		g.player.SendMessage("OnLadderUp");
		Assert.True(anim.GetBool("ClimbLadderUp"));
		g.player.SendMessage("OnLadderUp");
		Assert.False(anim.GetBool("ClimbLadderUp"));
		g.player.SendMessage("OnRopeBalance");
		Assert.True(anim.GetBool("ropeBalance"));
		g.player.SendMessage("OnRopeUp");
		Assert.True(anim.GetBool("RopeClimbUp"));
		g.player.SendMessage("OnRopeClimbFinish");
		Assert.False(anim.GetBool("RopeClimbUp"));
		g.player.SendMessage("OnHandJumpStart");
		Assert.Contains("HandJump", anim.triggers);
		g.player.SendMessage("OnWrench");
		g.player.SendMessage("HitWithRod");
		g.player.SendMessage("HitWithHammer");
		Assert.Superset(new System.Collections.Generic.HashSet<string> { "Wrench", "Rod", "Hammer" }, anim.triggers);
		// OnFile fires nothing until Constants.InDoorCollider is true and FileCutRemains is 1, as
		// set below.
		g.player.SendMessage("OnFile");
		Assert.DoesNotContain("File", anim.triggers);
		Constants.InDoorCollider = true;
		Constants.FileCutRemains = 1;
		g.player.SendMessage("OnFile");
		Assert.Contains("File", anim.triggers);

		g.player.SendMessage("OnPush");
		Assert.True(Constants.PushButtonPressed);
		// PushButtonPressed clears itself within 2.1 s of the push.
		Host.Run(2.1f, 0.1f);
		Assert.False(Constants.PushButtonPressed);

		g.player.SendMessage("OnTriggerEnter", Trigger("crawlCollider"));
		g.player.SendMessage("OnObjectCrawlStart");
		Assert.True(anim.GetBool("Crawl"));
		// Crawling sets Crawl and doubles the animator speed to 2.
		Assert.Equal(2f, anim.speed);
		g.player.SendMessage("OnTriggerExit", Trigger("crawlCollider"));
		// The triggers are cleared so the next check can prove that this press fired none.
		anim.triggers.Clear();
		// Outside the crawl collider, the first jump press only ends the crawl and shows the jump
		// button. The second press is the one that fires Jump.
		g.player.SendMessage("OnJumpStart");
		Assert.False(anim.GetBool("Crawl"));
		Assert.Empty(anim.triggers);
		Assert.True(g.controller.jumpButton.activeSelf);
		g.player.SendMessage("OnJumpStart");
		Assert.Contains("Jump", anim.triggers);
	}

	[Fact]
	public void ClimbRisesThenTurnsAndMovesToTheClimbDownPoint()
	{
		Level(5);
		g.controller.ClimbDownPoint.position = new Vector3(0, 0.5f, 3);
		g.controller.ClimbDownPoint.eulerAngles = new Vector3(0, 180, 0);
		// OnClimb locks the joystick, raises the player to the climb-down point's height of 0.5
		// within 3 s, and then turns to 180 and moves onto (0, 0.5, 3) within another 1.6 s. Only
		// then is the joystick enabled again.
		g.player.SendMessage("OnClimb");
		Assert.False(g.joystick.enabled);
		Host.Run(3f, 0.05f);
		Assert.Equal(0.5f, g.player.transform.position.y, 2);
		Host.Run(1.6f, 0.05f);
		Assert.Equal(180f, g.player.transform.eulerAngles.y, 1);
		Assert.Equal(new Vector3(0, 0.5f, 3), g.player.transform.position);
		Assert.True(g.joystick.enabled);
	}

	[Fact]
	public void StabNeedsAttackEnabledAndStrangleNeedsAnEnemyInRange()
	{
		Level(5);
		g.player.SendMessage("OnWeaponAttackStart");
		// A stab is ignored until changeAttackState runs. OnWeaponAttackStart alone does not allow
		// it.
		g.player.SendMessage("OnStabAtackStart");
		Assert.False(anim.GetBool("Attacking"));
		g.player.SendMessage("changeAttackState");
		g.player.SendMessage("OnStabAtackStart");
		Assert.Equal(5, anim.GetInteger("AttackType"));
		Assert.True(g.controller.isAttacking);
		g.joystick.SetAxes(1, 0);
		Host.Step(0.05f);
		// While isAttacking is set, a right-pointing stick leaves the heading at 0.
		Assert.Equal(0f, g.player.transform.eulerAngles.y, 1);

		g.player.SendMessage("OnStrangleAtackEnd");
		Assert.False(anim.GetBool("Attacking"));
		// Strangle does nothing until an enemy is reported to killRange.
		g.player.SendMessage("OnStrangleAtackStart");
		Assert.False(anim.GetBool("Attacking"));
		GameObject enemy = new GameObject("Guard") { tag = Constants.TANK3D_TAG_ENEMY };
		HealthController health = enemy.AddComponent<HealthController>();
		// The guard's own collider is sent to killRange in place of a physics trigger.
		g.killRange.gameObject.SendMessage("OnTriggerEnter", enemy.AddComponent<BoxCollider>());
		g.player.SendMessage("OnStrangleAtackStart");
		Assert.Equal(6, anim.GetInteger("AttackType"));
		// Strangle sets AttackType 6, takes the guard from full health to 0 and adds one to the
		// session kill count.
		Assert.Equal(0f, health.health);
		Assert.Equal(1, Constants.enemieskilledinSession);

		g.player.SendMessage("OnPunchAtackStart");
		Assert.Equal(1, anim.GetInteger("AttackType"));
		g.player.SendMessage("OnKickAtackStart");
		Assert.Equal(4, anim.GetInteger("AttackType"));
		g.player.SendMessage("OnKickAtackEnd");
		Assert.False(g.controller.isAttacking);
	}

	[Fact]
	public void WeaponEventsOpenTheHitWindowAndPlayerHitsAlertEnemies()
	{
		Level(5);
		GameObject bg = new GameObject("BgMusic2") { tag = "BgMusic2" };
		AudioSource music = bg.AddComponent<AudioSource>();
		GameObject guard = new GameObject("Guard") { tag = Constants.TANK3D_TAG_ENEMY };
		HealthController health = guard.AddComponent<HealthController>();
		AIController ai = guard.AddComponent<AIController>();
		ai.is_prisoner = true;
		GameObject other = new GameObject("Guard2") { tag = Constants.TANK3D_TAG_ENEMY };
		AIController otherAi = other.AddComponent<AIController>();
		Collision hit = new Collision { collider = guard.AddComponent<BoxCollider>(), contacts = new[] { new ContactPoint { point = new Vector3(1, 1, 1) } } };
		Host.Step(0.05f);

		// Before OnWeaponAttackStart the weapon's collider is not active for hits, so the guard
		// keeps 100 health.
		g.weapon.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(100f, health.health);
		PreferenceManager.setItemEquipped(1);
		AudioSource swing = g.player.GetComponent<AttackAnimationEventReciever>().swingSound = new GameObject("Swing").AddComponent<AudioSource>();
		g.player.SendMessage("OnWeaponAttackStart");
		Assert.True(swing.isPlaying);
		Assert.False(Constants.AttackEnabled);
		Assert.True(Constants.isAttackStart);
		Assert.True(g.weapon.GetComponent<Collider>().enabled);
		// Inside the window a hit takes 100 down to 90. It alerts both guards, including the one
		// that was not hit, and starts the BgMusic2 source.
		g.weapon.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(90f, health.health);
		Assert.True(ai.isAlert && ai.isNeedToChase);
		Assert.True(otherAi.isAlert && otherAi.isNeedToChase);
		Assert.True(music.isPlaying);
		g.player.SendMessage("OnWeaponAttackEnd");
		Assert.False(g.weapon.GetComponent<Collider>().enabled);
		g.weapon.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(90f, health.health);
		// Cooldown check: AttackEnabled is still false 1.1 s after the second start and true again
		// by 3.1 s.
		Host.Run(2f, 0.1f);
		g.player.SendMessage("OnWeaponAttackStart");
		Host.Run(1.1f, 0.1f);
		Assert.False(Constants.AttackEnabled);
		Host.Run(2f, 0.1f);
		Assert.True(Constants.AttackEnabled);

		g.player.SendMessage("OnDownDefenseStart");
		Assert.Equal(2, anim.GetInteger("AttackType"));
		g.player.SendMessage("OnDownDefenseEnd");
		Assert.False(g.controller.isAttacking);
	}

	[Fact]
	public void EnemyWeaponsHurtThePlayerOnlyInsideTheirWindow()
	{
		Level(5);
		GameObject guard = new GameObject("Guard") { tag = Constants.TANK3D_TAG_ENEMY };
		AttackAnimationEventReciever events = guard.AddComponent<AttackAnimationEventReciever>();
		events.isPlayer = false;
		WeaponCollisionCheck baton = new GameObject("Baton").AddComponent<WeaponCollisionCheck>();
		baton.gameObject.AddComponent<BoxCollider>();
		baton.bloodSplat = g.weapon.bloodSplat;
		events.weapon = baton;
		Host.Step(0.05f);
		HealthController player = g.player.GetComponent<HealthController>();
		Collision hit = new Collision { collider = g.player.GetComponent<Collider>(), contacts = new[] { new ContactPoint() } };

		// Setting canHit by hand is not enough, because the hit below still leaves 100 health.
		baton.canHit = true;
		baton.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(100f, player.health);
		guard.SendMessage("OnWeaponAttackStart");
		Assert.True(baton.GetComponent<Collider>().enabled);
		baton.gameObject.SendMessage("OnCollisionEnter", hit);
		// After the guard's OnWeaponAttackStart the baton deals 10, so 100 becomes 90.
		Assert.Equal(90f, player.health);
		guard.SendMessage("OnWeaponAttackEnd");
		baton.canHit = true;
		baton.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.Equal(90f, player.health);
		// 500 damage against 90 health leaves health at 0, not -410. The player is marked dead and
		// the game-over panel opens. The enemy kill count stays 0 because the player died.
		player.getHitWithDamage(500, 1, true);
		Assert.Equal(0f, player.health);
		Assert.True(g.controller.isDead);
		Assert.True(g.hud.gameOverPanel.activeSelf);
		Assert.Equal(0, Constants.enemieskilledinSession);
	}

	[Fact]
	public void SuperMoveDrainsTheBarSetsUpTheSelfieAndEndsAfterOneSecond()
	{
		Level(5);
		g.controller.CanTakeSelfiOrPic = true;
		GameObject hand = new GameObject("HandScale");
		hand.AddComponent<ScaleAnimation>();
		GameObject handAnim = new GameObject("Hand") { tag = "HandAnim" };
		handAnim.transform.SetParent(hand.transform, true);
		GameObject checkPt = new GameObject("CheckPoint") { tag = "checkPt" };
		// The super move needs CanTakeSelfiOrPic. It hides the tagged hand and checkpoint objects
		// and the joystick, disables the hand's ScaleAnimation, and sets SmoothFollow to distance
		// 1.96 for the picture camera.
		g.player.SendMessage("OnSuperMoveStart");
		Assert.True(g.controller.isAttacking);
		Assert.Equal(3, anim.GetInteger("AttackType"));
		Assert.False(handAnim.activeSelf);
		Assert.False(hand.GetComponent<ScaleAnimation>().enabled);
		Assert.False(checkPt.activeSelf);
		Assert.False(g.joystick.gameObject.activeSelf);
		SmoothFollow smooth = g.controller.CameraAngle.GetComponent<SmoothFollow>();
		Assert.True(smooth.enabled);
		Assert.Equal(1.96f, smooth.distance);
		Assert.True(g.controller.PicCam.activeSelf);
		// About one second later the attack ends, the picture camera's rect starts at x 0 and the
		// super-move bar has dropped below 0.5.
		Host.Run(1.05f, 0.05f);
		Assert.False(g.controller.isAttacking);
		Assert.Equal(0f, g.controller.PicCam.GetComponent<Camera>().rect.x, 2);
		Assert.True(g.controller.SuperMoveBar.Value < 0.5f);
	}

	[Fact]
	public void SelfieSavesAPictureAndCompletesTheLevel()
	{
		Level(5);
		GameObject escape = new GameObject("Escape") { tag = Constants.TANK3D_TAG_ESCAPE_CHECKPOINT };
		HiResScreenShots shots = null;
		// The selfie camera is built inside Host.Build and caught in the closure so the test can
		// reach HiResScreenShots after the build.
		Host.Build(() =>
		{
			GameObject cam = new GameObject("SelfieCamera");
			cam.AddComponent<Camera>().rect = new Rect(0, 0.5f, 0.5f, 0.5f);
			cam.AddComponent<CameraFade>();
			cam.AddComponent<FlashBang>();
			cam.AddComponent<AudioSource>();
			shots = cam.AddComponent<HiResScreenShots>();
			shots.dynamicSprite = new GameObject("Photo").AddComponent<tk2dSpriteFromTexture>();
			shots.dynamicSprite.gameObject.SetActive(false);
		});
		Host.Step(0.02f);
		// Taking the picture hides the escape checkpoint right away.
		shots.CapturePic();
		Assert.False(escape.activeSelf);
		Host.Run(2.2f, 0.02f);
		string file = HiResScreenShots.ScreenShotName();
		// The file name ends with the selected level, here 5.
		Assert.EndsWith("screen_5.png", file);
		byte[] png = System.IO.File.ReadAllBytes(file);
		// The PNG signature starts with these bytes. In the IHDR chunk that follows, bytes 16 to
		// 19 hold the big-endian width (200) and bytes 20 to 23 the height (120).
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[0..4]);
		Assert.Equal(200, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
		Assert.Equal(120, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
		// The sprite shown in the game is 800 wide, not the 200 of the saved file.
		Assert.Equal(800, shots.dynamicSprite.texture.width);
		Assert.False(g.hud.levelCompletePanel.activeSelf);
		// The level-complete panel opens only later. With it, level 6 is unlocked, the selfie
		// camera is hidden and the player's animator is disabled.
		Host.Run(5f, 0.02f);
		Assert.True(g.hud.levelCompletePanel.activeSelf);
		Assert.True(PreferenceManager.isLevelUnlocked(6));
		Assert.False(shots.gameObject.activeSelf);
		Assert.False(anim.enabled);
	}
}
