/*
 * Tests for the opening cinematics, the camera intro and the partner character. Each test builds
 * its objects in Host.Build and then checks state at set times while Host.Run advances simulated
 * seconds, and those times add up along each test. As a result, the assertions in a test depend on
 * how long every earlier Run was. The checks cover scene switching, timed walking and animation,
 * text and fade steps, and how the partner's health and level progress change.
 */
using UnityEngine;
using Xunit;

public class CinematicTests : GameTest
{
	/// <summary>
	/// Creates an empty named object at a world position, for use as a waypoint or target.
	/// </summary>
	static GameObject At(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go;
	}

	[Fact]
	public void CinematicSwitchesToTheSavedEscapeLevelAndLoadsTheMenu()
	{
		// The saved escape level is 4 and the mode starts as RIOT, so the assertions can show both
		// being changed by the cinematic.
		PlayerPrefs.SetInt("EscapeLevel", 4);
		Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
		Host.Build(() =>
		{
			Cinematics c = new GameObject("Cinematics").AddComponent<Cinematics>();
			c.starttime = 5;
			c.sceneSwitch = true;
		});
		// With starttime 5, nothing has loaded after 4.9 s, but by 5.2 s the menu has been loaded
		// exactly once.
		Host.Run(4.9f, 0.1f);
		Assert.Empty(Application.LoadedLevels);
		Host.Run(0.3f, 0.1f);
		Assert.Equal(new[] { "Menu" }, Application.LoadedLevels);
		// Loading the menu is expected to copy the saved escape level into Selected_Level, switch
		// the mode to ESCAPE and set the CinematicPlayed preference to 1.
		Assert.Equal(4, Constants.Selected_Level);
		Assert.Equal(Constants.GAME_MODE.ESCAPE, Constants.SelectedGameMode);
		Assert.Equal(1, PlayerPrefs.GetInt("CinematicPlayed", 0));
	}

	[Fact]
	public void CinematicPlayerWalksOutAttacksAndRuns()
	{
		CinematicPlayerbehaviour p = null;
		Host.Build(() =>
		{
			p = new GameObject("Player").AddComponent<CinematicPlayerbehaviour>();
			p.anim = p.gameObject.AddComponent<Animator>();
			p.envsound1 = p.gameObject.AddComponent<AudioSource>();
			p.envsound2 = new GameObject("Ambience2").AddComponent<AudioSource>();
			p.outsidethejail = At("Outside", new Vector3(0, 0, 5)).transform;
			p.PoliceMan = At("Police", new Vector3(5, 0, 5)).transform;
			p.Finaldestination = At("Final", new Vector3(50, 0, 5)).transform;
			p.CCTV = new GameObject("CCTV");
		});
		// By 6 s the CCTV is hidden and the first ambience source is swapped for the second.
		Host.Run(6f, 0.1f);
		Assert.False(p.CCTV.activeSelf);
		Assert.False(p.envsound1.isPlaying);
		Assert.True(p.envsound2.isPlaying);
		// By 13.1 s in total the player stands at the point outside the jail with Translate at 0.
		Host.Run(7.1f, 0.1f);
		Assert.Equal(new Vector3(0, 0, 5), p.transform.position);
		Assert.Equal(0f, p.anim.GetFloat("Translate"));
		// By 17.2 s the player has reached the police position and is attacking, and by 18.2 s the
		// CCTV is shown again.
		Host.Run(4.1f, 0.1f);
		Assert.Equal(new Vector3(5, 0, 5), p.transform.position);
		Assert.True(p.anim.GetBool("Attacking"));
		Host.Run(1f, 0.1f);
		Assert.True(p.CCTV.activeSelf);
		// At 19.8 s Translate is 5, and by 29.8 s the player has stopped at the final destination
		// with Translate back at 0.
		Host.Run(1.6f, 0.1f);
		Assert.Equal(5f, p.anim.GetFloat("Translate"));
		Host.Run(10f, 0.1f);
		Assert.Equal(new Vector3(50, 0, 5), p.transform.position);
		Assert.Equal(0f, p.anim.GetFloat("Translate"));
	}

	[Fact]
	public void CameraIntroTypesEachStepThenFadesAndHandsTheCameraBack()
	{
		CameraIntroAnimationController intro = null;
		GameObject hud = null;
		CNJoystick stick = null;
		Host.Build(() =>
		{
			GameObject cam = new GameObject("Main Camera");
			cam.AddComponent<SmoothFollow>();
			cam.AddComponent<CameraFade>();
			intro = cam.AddComponent<CameraIntroAnimationController>();
			intro.textmesh = new GameObject("Caption").AddComponent<TextMesh>();
			intro.startingPosition = new Vector3(0, 10, 0);
			intro.animationData = new[]
			{
				new AnimationSources { animatePosition = true, localPosition = new Vector3(0, 10, 10), time = 1f, delayForText = 0.5f, message = "Cell" },
				new AnimationSources { animateRotation = true, rotataionDelta = new Vector3(0, 90, 0), time = 1f, message = "" }
			};
			hud = new GameObject("Hud");
			intro.UI = new[] { hud };
			stick = new GameObject("Stick").AddComponent<CNJoystick>();
			stick.gameObject.AddComponent<SingleJoyStickController>().stick = stick;
		});
		// The stick is pushed so the test can show that handing control back resets its axes to 0.
		stick.SetAxes(1, 1);
		Host.Step(0.05f);
		Assert.False(hud.activeSelf);
		Assert.False(intro.GetComponent<SmoothFollow>().enabled);
		Assert.True(Constants.isBackButtonDisabled);
		// At 0.85 s, past the 0.5 s text delay of the first step, the caption reads Cell.
		Host.Run(0.8f, 0.05f);
		Assert.Equal("Cell", intro.textmesh.text);
		// By 2.05 s the first step has reached its target position, and the second step's empty
		// message has cleared the caption.
		Host.Run(1.2f, 0.05f);
		Assert.Equal(new Vector3(0, 10, 10), intro.transform.localPosition);
		Assert.Equal("", intro.textmesh.text);
		// By 3.25 s the second step has turned the camera 90 degrees, and by 3.85 s the fade
		// overlay is fully opaque while follow is still off.
		Host.Run(1.2f, 0.05f);
		Assert.Equal(90f, intro.transform.eulerAngles.y, 1);
		Host.Run(0.6f, 0.05f);
		Assert.Equal(1f, intro.GetComponent<CameraFade>().currentScreenOverlayColor.a, 2);
		Assert.False(intro.GetComponent<SmoothFollow>().enabled);
		// At 5.05 s the camera has been handed back with follow, HUD and the back button restored.
		Host.Run(1.2f, 0.05f);
		Assert.True(intro.GetComponent<SmoothFollow>().enabled);
		Assert.True(hud.activeSelf);
		Assert.False(Constants.isBackButtonDisabled);
		Assert.Equal(0f, stick.GetAxis("Horizontal"));
		// By 7.15 s the overlay has faded to fully transparent.
		Host.Run(2.1f, 0.05f);
		Assert.Equal(0f, intro.GetComponent<CameraFade>().currentScreenOverlayColor.a, 2);
	}

	[Fact]
	public void PartnerFollowsAfterEighteenSecondsLosesHealthToHitsAndEndsTheLevel()
	{
		civillanCinematics partner = null;
		HudScript hud = null;
		GameObject target = null;
		Host.Build(() =>
		{
			partner = new GameObject("Partner").AddComponent<civillanCinematics>();
			partner.gameObject.AddComponent<Rigidbody>();
			partner.gameObject.AddComponent<AudioSource>();
			partner.self = partner.gameObject.AddComponent<NavMeshAgent>();
			partner.anim = partner.gameObject.AddComponent<Animator>();
			target = At("Player", new Vector3(0, 0, 20));
			partner.target = target;
			partner.safeArea = At("SafeArea", new Vector3(0, 0, 40));
			partner.health = 2;
			hud = new GameObject("Hud").AddComponent<HudScript>();
			hud.tag = "Hud";
			hud.hudItems = new GameObject("Items");
			hud.levelCompletePanel = new GameObject("Complete");
			hud.gameOverPanel = new GameObject("Over");
			hud.levelCompletePanel.SetActive(false);
			hud.gameOverPanel.SetActive(false);
		});
		// The partner stays at the origin for 17.9 s and starts following after roughly 18 s, in
		// animator State 1.
		Host.Run(17.9f, 0.1f);
		Assert.Equal(Vector3.zero, partner.transform.position);
		Host.Run(1f, 0.1f);
		Assert.Equal(1, partner.anim.GetInteger("State"));
		Assert.True(partner.transform.position.z > 0);

		Collider weapon = new GameObject("Baton") { tag = Constants.TANK3D_TAG_ENEMY_WEAPON }.AddComponent<BoxCollider>();
		// Starting health is 2, so two weapon hits take it to 0, which shows game over and stops
		// the partner's level movement.
		partner.gameObject.SendMessage("OnTriggerEnter", weapon);
		partner.gameObject.SendMessage("OnTriggerEnter", weapon);
		Assert.Equal(0f, partner.health);
		Assert.True(hud.gameOverPanel.activeSelf);
		Assert.False(partner.ismovingPartnerLevel);
		Vector3 fell = partner.transform.position;
		// Once dead, the partner's animator moves to State 2 and the partner stays where it fell.
		Host.Run(0.5f, 0.1f);
		Assert.Equal(2, partner.anim.GetInteger("State"));
		Assert.Equal(fell, partner.transform.position);

		// Reaching the escape on level 6 is expected to complete the level, unlock level 7 and
		// save 7 as the escape level.
		Constants.Selected_Level = 6;
		partner.gameObject.SendMessage("OnTriggerEnter", new GameObject("Exit") { tag = Constants.TANK3D_TAG_ESCAPE_CHECKPOINT }.AddComponent<BoxCollider>());
		Assert.True(hud.levelCompletePanel.activeSelf);
		Assert.True(PreferenceManager.isLevelUnlocked(7));
		Assert.Equal(7, PreferenceManager.getEscapeLevel());
		// Reaching the safe area on level 2 afterwards keeps the saved escape level at 7 and makes
		// the safe area the partner's target.
		Constants.Selected_Level = 2;
		partner.reachSafeArea();
		Assert.Equal(7, PreferenceManager.getEscapeLevel());
		Assert.Same(partner.safeArea, partner.target);
	}
}
