/*
 * Tests for the golf-cart feature of level 4, covering driving, the cart tutorial, hints, reaching
 * the escape, getting out of the cart, cart hits on enemies and bringing the partner to the drive
 * point. Level4 builds the level scene, a tagged cart with a camera anchor, a drive point at
 * (4,0,4) and an escape checkpoint at (30,0,0), then advances one frame. The assertions follow the
 * order the game requires, because each step relies on static Constants flags set by the step
 * before it.
 */
using Example;
using UnityEngine;
using Xunit;

public class CartTests : GameTest
{
	Scenes.Gameplay g;
	GameObject cart, drivePt, escape;
	cartDrive drive;

	/// <summary>
	/// Builds level 4 with the movement tutorial preference already set, and keeps the scene
	/// handles in fields that both tests read.
	/// </summary>
	void Level4()
	{
		Constants.Selected_Level = 4;
		PreferenceManager.setMovementtutorial();
		Host.Build(() =>
		{
			g = Scenes.Level();
			cart = new GameObject("GolfCart") { tag = "PlayerGolfCart" };
			cart.AddComponent<Rigidbody>();
			cart.AddComponent<AudioSource>();
			cart.AddComponent<cartFinishPoint>();
			new GameObject("GolfCamPosition") { tag = "GolfCamPosition" }.transform.SetParent(cart.transform, true);
			drivePt = new GameObject("DrivePoint") { tag = "drivePt" };
			drivePt.transform.position = new Vector3(4, 0, 4);
			drivePt.AddComponent<BoxCollider>();
			drive = drivePt.AddComponent<cartDrive>();
			escape = new GameObject("Escape") { tag = Constants.TANK3D_TAG_ESCAPE_CHECKPOINT };
			escape.transform.position = new Vector3(30, 0, 0);
			escape.AddComponent<BoxCollider>();
		});
		Host.Step(0.05f);
	}

	[Fact]
	public void DrivingTheCartThroughItsTutorialToTheEscape()
	{
		movementOffLeftRight.isflag = true; // left by level 1's tutorial earlier in the session
		Level4();
		Assert.True(g.tutorial.GolfCartHand.activeSelf);
		// Entering the drive point is expected to show the cart button on the HUD.
		drive.gameObject.SendMessage("OnTriggerEnter", g.player.GetComponent<Collider>());
		Assert.True(g.hud.cartButton.activeSelf);

		// After entering the cart, the player is expected to be parented to it, with the camera at
		// a field of view of 77 and smooth follow enabled.
		g.player.SendMessage("enableDriving_E");
		Host.Run(0.1f, 0.05f);
		Assert.True(Constants.is_inCart);
		Assert.Same(cart.transform, g.player.transform.parent);
		Assert.Equal(77f, g.controller.CameraAngle.GetComponent<Camera>().fieldOfView);
		Assert.True(g.controller.CameraAngle.GetComponent<SmoothFollow>().enabled);
		// The cart is moved directly so the player's world position can be checked after one frame
		// of forward stick input.
		cart.transform.position = new Vector3(10, 0, 0);
		g.joystick.SetAxes(0, 1);
		Host.Step(0.05f);
		Assert.Equal(new Vector3(9.666f, 0, 0.374f), g.player.transform.position);

		// The tutorial stage is expected to be 1 with the joystick disabled, and after 4 s the
		// forward prompt shows and the joystick is enabled again.
		Assert.Equal(1, Constants.tutorialIncremental);
		Assert.False(g.joystick.enabled);
		Host.Run(4f, 0.05f);
		Assert.Equal("Use JoyStick to move forward.", g.tutorialText.text);
		Assert.True(g.joystick.enabled);
		// The left/right trigger freezes every axis of the cart's rigidbody, and the freeze is
		// expected to be lifted within about 1.1 s.
		GameObject.Find("movementOffLeftRight").SendMessage("OnTriggerEnter", g.player.GetComponent<Collider>());
		Host.Step(0.05f);
		Assert.Equal(RigidbodyConstraints.FreezeAll, cart.GetComponent<Rigidbody>().constraints);
		Host.Run(1.1f, 0.05f);
		Assert.Equal(RigidbodyConstraints.None, cart.GetComponent<Rigidbody>().constraints);
		// The reposition trigger marks the cart-drive tutorial as done and shows its button, after
		// which the drive point no longer shows the cart button.
		GameObject.Find("reposition").SendMessage("OnTriggerEnter", g.player.GetComponent<Collider>());
		Host.Step(0.05f);
		Assert.True(Constants.tutorialforCartdrive);
		Assert.True(g.tutorial.GolfCartbtn.activeSelf);
		drive.gameObject.SendMessage("OnTriggerEnter", g.player.GetComponent<Collider>());
		Assert.False(g.hud.cartButton.activeSelf);

		GameObject hint = new GameObject("Hint") { tag = "Hint" };
		HintDesc desc = hint.AddComponent<HintDesc>();
		desc.GuiObject = g.tutorial.GuiObject;
		// With no escape level saved, a Hint trigger is expected to hide its GUI object.
		cart.SendMessage("OnTriggerEnter", hint.AddComponent<BoxCollider>());
		Assert.False(desc.GuiObject.activeSelf);
		// After escape level 3 is saved and an enemy-tagged object exists, the same trigger is
		// expected to show the GUI aimed at that guard.
		PreferenceManager.setEscapeLevel(3);
		new GameObject("Guard") { tag = Constants.TANK3D_TAG_ENEMY };
		cart.SendMessage("OnTriggerEnter", hint.GetComponent<Collider>());
		Assert.True(desc.GuiObject.activeSelf);
		Assert.Equal("Guard", desc.GuiObject.GetComponent<ExampleGui>().target.name);
		// Touching the escape checkpoint sets the static flag and hides the joystick.
		cart.SendMessage("OnTriggerEnter", escape.GetComponent<Collider>());
		Assert.True(Constants.is_cart_touched_escape);
		Assert.False(g.joystick.gameObject.activeSelf);

		// Getting out is expected to place the player at the drive point facing a yaw of 90 and to
		// return the field of view to 60.
		g.player.SendMessage("getOutFromCart_E");
		Assert.False(Constants.is_inCart);
		Assert.Equal(new Vector3(4, 0, 4), g.player.transform.position);
		Assert.Equal(90f, g.player.transform.eulerAngles.y, 1);
		Assert.Equal(60f, g.controller.CameraAngle.GetComponent<Camera>().fieldOfView);
		// Within 0.15 s, follow is expected to be off, the NavMeshAgent headed for the escape and
		// the joystick visible again.
		Host.Run(0.15f, 0.05f);
		Assert.False(g.controller.CameraAngle.GetComponent<SmoothFollow>().enabled);
		Assert.Equal(escape.transform.position, g.player.GetComponent<NavMeshAgent>().destination);
		Assert.True(g.controller.playerAnim.GetBool("movingForTakeSelfie"));
		Assert.True(g.joystick.gameObject.activeSelf);
		drive.gameObject.SendMessage("OnTriggerExit", g.player.GetComponent<Collider>());
		Assert.False(g.hud.cartButton.activeSelf);
	}

	[Fact]
	public void TheCartHurtsWhatItHitsByItsSpeedAndBringsThePartner()
	{
		Level4();
		GameObject zombie = new GameObject("Zombie");
		zombie.AddComponent<Animator>();
		HealthController health = zombie.AddComponent<HealthController>();
		GameObject body = new GameObject("HitBox");
		body.transform.SetParent(zombie.transform, true);
		sticmanHitWithcart hitBox = body.AddComponent<sticmanHitWithcart>();
		Host.Step(0.05f);
		// The cart moves at 8 units/s, and its first hit is made before driving starts, so health
		// must stay at 100.
		cart.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -8);
		Collider cartCollider = cart.AddComponent<BoxCollider>();
		hitBox.gameObject.SendMessage("OnTriggerEnter", cartCollider);
		Assert.Equal(100f, health.health);
		g.player.SendMessage("enableDriving_E");
		Host.Run(0.1f, 0.05f);
		hitBox.gameObject.SendMessage("OnTriggerEnter", cartCollider);
		// Once driving, the same hit takes health from 100 to 92, which is 8 less and equal to the
		// cart's speed, and it sets the cartHit trigger.
		Assert.Equal(92f, health.health);
		Assert.Contains("cartHit", zombie.GetComponent<Animator>().triggers);

		// These objects start disabled so the test can see that movePlayer and enableCamera turn
		// each of them back on.
		golfCartPrefab prefab = cart.AddComponent<golfCartPrefab>();
		prefab.DrivePoint = drivePt;
		drivePt.GetComponent<Collider>().enabled = false;
		prefab.EnemyColRef = new GameObject("EnemyCollider");
		prefab.EnemyColRef.AddComponent<BoxCollider>().enabled = false;
		prefab.camera = new GameObject("CartCamera");
		prefab.camera.SetActive(false);
		drive.navMash_obst = new[] { new GameObject("Obstacle") };
		drive.navMash_obst[0].SetActive(false);
		GameObject partner = new GameObject("Partner");
		partner.AddComponent<NavMeshAgent>();
		partner.AddComponent<Animator>();
		prefab.movePlayer(partner);
		prefab.enableCamera();
		Assert.True(drive.navMash_obst[0].activeSelf);
		Assert.True(partner.GetComponent<Animator>().GetBool("PlayerFollowing"));
		Assert.True(Constants.movinfForcart);
		Assert.True(prefab.EnemyColRef.GetComponent<Collider>().enabled && drivePt.GetComponent<Collider>().enabled);
		Assert.True(prefab.camera.activeSelf);
		// Within 3 s the partner is expected to stand exactly at the drive point.
		Host.Run(3f, 0.05f);
		Assert.Equal(drivePt.transform.position, partner.transform.position);
	}
}
