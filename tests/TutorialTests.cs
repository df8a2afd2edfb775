/*
 * Walks the per-level tutorials by loading a level, or by building standalone tutorial objects
 * with Host.Build, and then sending the player into named triggers. Each test checks the tutorial
 * text, the shared Constants.tutorialIncremental step counter, and the flags saved through
 * PreferenceManager and PlayerPrefs. Enter reports a contact in both directions and then runs 3 s,
 * so timed tutorial changes have finished before the assertions. Trigger names are looked up in
 * the loaded scene, so they must exist there and be active.
 */
using Example;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	Scenes.Gameplay g;

	/// <summary>
	/// This helper leaves the tutorial preferences untouched, so each level's tutorial starts on
	/// its own.
	/// </summary>
	void Level(int level)
	{
		Constants.Selected_Level = level;
		g = Scenes.Level();
		Host.Step(0.05f);
	}

	/// <summary>The player walks into the named trigger, as physics would report it.</summary>
	void Enter(string name)
	{
		GameObject other = GameObject.Find(name);
		// The player sees the named object's collider, or a new BoxCollider if it has none. The
		// object is then told about the player's collider.
		g.player.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
		other.SendMessage("OnTriggerEnter", g.player.GetComponent<Collider>());
		Host.Run(3f, 0.05f);
	}

	[Fact]
	public void LevelOneTutorialRunsThroughItsTriggersAndIsSaved()
	{
		Level(1);
		Host.Run(2f, 0.05f);
		// Before the first trigger, the first hint is showing and the depthReturn camera is at
		// depth 2.
		Assert.Equal("Use JoyStick to move forward.", g.tutorialText.text);
		Assert.True(g.tutorial.joystickHand2.activeSelf);
		Assert.Equal(2f, g.tutorial.depthReturn.GetComponent<Camera>().depth);

		// The reposition and movementOffLeftRight triggers take turns, and each entry raises the
		// step by one. The first entry drops the camera depth to 0. The movement preference is
		// saved as 1 only at step 4.
		Enter("reposition");
		Assert.Equal(1, Constants.tutorialIncremental);
		Assert.Equal("Move JoyStick left to move left side.", g.tutorialText.text);
		Assert.Equal(0f, g.tutorial.depthReturn.GetComponent<Camera>().depth);
		Enter("movementOffLeftRight");
		Assert.Equal(2, Constants.tutorialIncremental);
		Assert.Equal("Great! Now move forward soldier.", g.tutorialText.text);
		Assert.Equal(0, PreferenceManager.getMovementtutorial());
		Enter("reposition");
		Assert.Equal(3, Constants.tutorialIncremental);
		Assert.Equal("Move JoyStick right to move right side.", g.tutorialText.text);
		Enter("movementOffLeftRight");
		Assert.Equal(4, Constants.tutorialIncremental);
		Assert.Equal("Brilliant! Now move towards checkpost.", g.tutorialText.text);
		Assert.Equal(1, PreferenceManager.getMovementtutorial());
	}

	[Fact]
	public void MovementTriggersGiveNoStepsOnOtherLevels()
	{
		Level(5);
		// On level 5 the same triggers leave the step counter at 0.
		Enter("movementOffLeftRight");
		Enter("reposition");
		Assert.Equal(0, Constants.tutorialIncremental);
	}

	[Fact]
	public void LevelTwoTutorialTeachesTheJumpThenTheHandJump()
	{
		Level(2);
		Host.Run(1.5f, 0.05f);
		Assert.Equal("Use JoyStick to move forward.", g.tutorialText.text);
		Assert.False(g.collide.JumpButton.activeSelf);

		// The first incrementTutorial entry reaches step 5, locks the joystick and asks for a
		// jump. OnJumpStart sets tutorialScripts.jumpCrossed, and OnJump hides the text.
		Enter("incrementTutorial");
		Assert.Equal(5, Constants.tutorialIncremental);
		Assert.Equal("Tap on button to jump \n from hurdle.", g.tutorialText.text);
		Assert.False(g.joystick.enabled);
		g.player.SendMessage("OnJumpStart");
		Assert.True(tutorialScripts.jumpCrossed);
		g.player.SendMessage("OnJump");
		Assert.False(g.tutorialText.gameObject.activeSelf);

		Enter("incrementTutorial");
		Assert.Equal(7, Constants.tutorialIncremental);
		// Leaving a Block_A trigger here keeps the jump button hidden, saves the jump tutorial as
		// 1 and frees the joystick.
		g.player.SendMessage("OnTriggerExit", new GameObject("Block_A").AddComponent<BoxCollider>());
		Assert.False(g.collide.JumpButton.activeSelf);
		Assert.Equal(1, PreferenceManager.getJumpTutorial());
		Assert.True(g.joystick.enabled);
		Enter("jumpTutorialEnvoke");
		Assert.Equal(8, Constants.tutorialIncremental);
		Assert.Equal("Press Button for one hand jump", g.tutorialText.text);
		// A second jumpTutorialEnvoke entry leaves the step at 8, so that step is given only once.
		Enter("jumpTutorialEnvoke");
		Assert.Equal(8, Constants.tutorialIncremental);
	}

	[Fact]
	public void LevelThreeTutorialTeachesSneakingThroughThePipe()
	{
		// EscapeLevel is set before the level loads, so level 3's tutorial is started.
		PlayerPrefs.SetInt("EscapeLevel", 3);
		Level(3);
		Host.Run(2f, 0.05f);
		Assert.Equal("Use JoyStick to move towards pipe.", g.tutorialText.text);
		Enter("incrementTutorial");
		Assert.Equal(9, Constants.tutorialIncremental);
		Assert.Equal("Press Button to Sneak.", g.tutorialText.text);
		Assert.False(g.joystick.enabled);
		// Sneaking shrinks the capsule to 2.34 and lowers the follow point to -1. After 3 s the
		// joystick is free again for the pipe.
		g.player.SendMessage("OnObjectSneakStart");
		CapsuleCollider capsule = g.controller.capsuleC.GetComponent<CapsuleCollider>();
		Assert.Equal(2.34f, capsule.height);
		Assert.Equal(-1f, g.controller.follow.transform.localPosition.y);
		Host.Run(3f, 0.05f);
		Assert.Equal("Use joystick to move forward through pipe.", g.tutorialText.text);
		Assert.True(g.joystick.enabled);
		Enter("incrementTutorial");
		Assert.Equal(11, Constants.tutorialIncremental);
		Assert.Equal("Press button to seak out.", g.tutorialText.text);
		// The second sneak press leaves the sneak: height 9.54, follow at 1, isSneak false, and
		// the sneak tutorial saved as 1.
		g.player.SendMessage("OnObjectSneakStart");
		Host.Run(3f, 0.05f);
		Assert.Equal("Excellent Soldier!\n Now go towards checkpoint.", g.tutorialText.text);
		Assert.Equal(1, PreferenceManager.getSneakTutorial());
		Assert.False(g.controller.isSneak);
		Assert.Equal(9.54f, capsule.height);
		Assert.Equal(1f, g.controller.follow.transform.localPosition.y);
		Host.Run(5f, 0.1f);
		Assert.False(g.tutorialText.gameObject.activeSelf);
	}

	[Fact]
	public void LevelPiecesOfTheTutorials()
	{
		GameObject colliders = null, arrows = null, combo = null, bat = null, hand = null, super = null;
		point_arrow arrow = null;
		CNJoystick stick = null;
		BoxCollider attack = null;
		PlayerPrefs.SetInt("EscapeLevel", 3);
		Constants.Selected_Level = 3;
		// Each piece is built inside Host.Build for level 3 with EscapeLevel 3, and then given 0.2
		// s to react.
		Host.Build(() =>
		{
			colliders = new GameObject("TutorialColliders");
			new GameObject("EnableColliders").AddComponent<enableColliders>().colliders = colliders;
			arrows = new GameObject("Arrows");
			arrows.SetActive(false);
			new GameObject("Guide").AddComponent<enable_guid_arrow>().arrow_group = arrows;
			arrow = new GameObject("Arrow").AddComponent<point_arrow>();
			enableCombo c = new GameObject("Combo").AddComponent<enableCombo>();
			c.ComboButton = combo = new GameObject("ComboButton");
			c.HandButton = hand = new GameObject("HandButton");
			c.BatButton = new GameObject("BatButton");
			c.Bat = bat = new GameObject("Bat");
			foreach (GameObject go in new[] { combo, hand, c.BatButton, bat }) go.SetActive(false);
			c.handLevel = 2; c.batLevel = 3; c.comboLevel = 5;
			supermoveintroduction s = new GameObject("SuperMoveIntro").AddComponent<supermoveintroduction>();
			s.joystick = stick = new GameObject("Stick").AddComponent<CNJoystick>();
			s.AttackButton = attack = new GameObject("AttackButton").AddComponent<BoxCollider>();
			s.SuperMoveButton = super = new GameObject("SuperMoveButton");
			s.supermoveEnemies = new GameObject("Enemies");
			s.HandAnim = new GameObject("HandAnim");
			foreach (GameObject go in new[] { super, s.supermoveEnemies, s.HandAnim }) go.SetActive(false);
		});
		Host.Run(0.2f, 0.05f);
		Assert.False(colliders.activeSelf);
		Assert.False(arrows.activeSelf);
		Assert.False(arrow.gameObject.activeSelf);
		// With batLevel 3 and level 3, only Bat among the combo objects is shown. HandButton
		// (handLevel 2) and ComboButton (comboLevel 5) stay hidden.
		Assert.True(bat.activeSelf);
		Assert.False(hand.activeSelf);
		Assert.False(combo.activeSelf);
		// The super-move intro shows its button, disables the stick and the attack collider, and
		// saves SuperMoveTutorial as 1.
		Assert.True(super.activeSelf);
		Assert.False(stick.enabled || attack.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("SuperMoveTutorial", 0));
	}

	[Fact]
	public void HintsShowInTurnOnceEnoughEnemiesAreDown()
	{
		HintsSerialActivation hints = null;
		HintDesc first = null, second = null;
		GameObject gui = null;
		PlayerPrefs.SetInt("EscapeLevel", 3);
		Host.Build(() =>
		{
			first = new GameObject("Hint1").AddComponent<HintDesc>();
			second = new GameObject("Hint2").AddComponent<HintDesc>();
			first.IsAcTive = second.IsAcTive = true;
			// The second hint needs one enemy killed before it can show.
			second.enemiesNeedtokilled = 1;
			first.gameObject.SetActive(false);
			second.gameObject.SetActive(false);
			gui = new GameObject("HintGui");
			gui.AddComponent<ExampleGui>();
			gui.SetActive(false);
			second.GuiObject = gui;
			second.CameraExterior = new GameObject("Exterior").AddComponent<Camera>();
			hints = new GameObject("Hints").AddComponent<HintsSerialActivation>();
			hints.Hints = new[] { first, second };
		});
		Host.Step(0.1f);
		Assert.True(first.gameObject.activeSelf);
		// Moving to hint 1 does not show it until a tagged enemy is killed with 100 damage.
		hints.currentHintnumber = 1;
		Host.Step(0.1f);
		Assert.False(second.gameObject.activeSelf);
		GameObject guard = new GameObject("Guard") { tag = Constants.TANK3D_TAG_ENEMY };
		guard.AddComponent<HealthController>().getHitWithDamage(100, 1, true);
		Host.Step(0.1f);
		Assert.True(second.gameObject.activeSelf);

		GameObject player = new GameObject("Player") { tag = Constants.TANK3D_TAG_PLAYER };
		// A tagged player entering the hint's trigger opens its GUI. The GUI's target is the
		// guard's transform and its camera is the hint's exterior camera.
		second.gameObject.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		Assert.True(gui.activeSelf);
		Assert.Same(guard.transform, gui.GetComponent<ExampleGui>().target);
		Assert.Same(second.CameraExterior, gui.GetComponent<ExampleGui>().camera);
	}
}
