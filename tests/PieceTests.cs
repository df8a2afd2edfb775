/*
 * Tests small level scripts: lights, blinking and fading effects, level-dependent switches,
 * tunnels, a conversation, sounds, collider swaps, one-shot destruction, idle animation, pushing
 * and camera targets. Tests set Constants.Selected_Level where the scripts react to it and build
 * bare objects inside Host.Build, mostly through Make. They then advance the clock in 0.1-second
 * ticks and check active flags, colours, positions, clips and play counts.
 */
using UnityEngine;
using Xunit;

public class PieceTests : GameTest
{
	/// <summary>Receives set_target's messages.</summary>
	public class TargetReceiver : MonoBehaviour
	{
		/// <summary>
		/// Counts SetTarget calls and keeps the last transform sent, so the test can check both how
		/// often and with what it was called.
		/// </summary>
		public int count;
		public Transform last;
		void SetTarget(Transform t) { count++; last = t; }
	}

	/// <summary>
	/// Adds a fresh T on a new object with the given name and returns the component.
	/// </summary>
	static T Make<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

	[Fact]
	public void LightsSpreadOutFromTheStartLight()
	{
		turnLightsOn lights = null;
		// With level 6 and a start value of 7, nothing lights by itself: after 1.6 seconds all
		// five lights are still off.
		Constants.Selected_Level = 6;
		Host.Build(() =>
		{
			lights = Make<turnLightsOn>("Lights");
			lights.isNeedTurnOnonStart = 7;
			lights.isNeedToPlaySound = true;
			lights.audioSrc = lights.gameObject.AddComponent<AudioSource>();
			lights.Lights_List = new GameObject[5];
			for (int i = 0; i < 5; i++) { lights.Lights_List[i] = new GameObject("Light" + i); lights.Lights_List[i].SetActive(false); }
		});
		Host.Run(1.6f, 0.1f);
		Assert.DoesNotContain(lights.Lights_List, l => l.activeSelf);
		// Lighting from index 2 spreads one step outward per wave, about 0.55 seconds apart: first
		// 2, then 1 to 3, then 0 to 4. One sound plays per wave, three in all.
		lights.turn_lights_on(2);
		Host.Run(0.55f, 0.1f);
		Assert.Equal(new[] { false, false, true, false, false }, System.Array.ConvertAll(lights.Lights_List, l => l.activeSelf));
		Host.Run(0.55f, 0.1f);
		Assert.Equal(new[] { false, true, true, true, false }, System.Array.ConvertAll(lights.Lights_List, l => l.activeSelf));
		Host.Run(0.55f, 0.1f);
		Assert.Equal(new[] { true, true, true, true, true }, System.Array.ConvertAll(lights.Lights_List, l => l.activeSelf));
		Assert.Equal(3, lights.audioSrc.PlayCount);
	}

	[Fact]
	public void BlinkingFlashingAndPulsingPieces()
	{
		BlinkScript blink = null;
		skulleyeanimat skull = null;
		critical_shot shot = null;
		bloodSpillScript blood = null;
		animatepopup popup = null;
		Fadein fade = null;
		Host.Build(() =>
		{
			blink = Make<BlinkScript>("Warning");
			blink.gameObject.AddComponent<MeshRenderer>();
			blink.BlinkTime = 0.5f;
			blink.transform.position = new Vector3(1, 5, 1);
			skull = Make<skulleyeanimat>("Skull");
			skull.eye = new GameObject("Eye");
			skull.waittime = 1f;
			shot = Make<critical_shot>("CriticalShot");
			blood = Make<bloodSpillScript>("Blood");
			blood.bloodSpill = new GameObject("Spill");
			popup = Make<animatepopup>("Flare");
			popup.positions = new[] { new Vector3(1, 0, 0), new Vector3(2, 0, 0) };
			popup.interval = 0.5f;
			fade = Make<Fadein>("Fade");
			fade.colors = new[] { Color.black, Color.white };
			fade.bg = new[] { Make<tk2dSprite>("Bg") };
			fade.time = 1f;
		});
		// After the first tick the warning sits at WarningDiscHeight, the skull eye is on and the
		// spill is scaled to zero.
		Host.Step(0.1f);
		Assert.Equal(BlinkScript.WarningDiscHeight, blink.transform.position.y);
		Assert.True(skull.eye.activeSelf);
		Assert.Equal(Vector3.zero, blood.bloodSpill.transform.localScale);
		Host.Run(0.5f, 0.1f);
		// A BlinkTime of 0.5 turns the renderer off after about half a second and back on after
		// another half; the eye goes off once its 1-second wait has passed.
		Assert.False(blink.renderer.enabled);
		// The flare moves from x 1 toward x 2: near the start after 0.6 seconds and near the end
		// after 1.1.
		Assert.InRange(popup.transform.localPosition.x, 1f, 1.25f);
		// The fade blends black to white over 1 second, so red reads 0.6 at 0.6 seconds and the
		// colour is fully white by 1.1.
		Assert.Equal(0.6f, fade.bg[0].color.r, 1);
		Host.Run(0.5f, 0.1f);
		Assert.True(blink.renderer.enabled);
		Assert.False(skull.eye.activeSelf);
		Assert.InRange(popup.transform.localPosition.x, 1.75f, 2f);
		Assert.Equal(Color.white, fade.bg[0].color);
		// The critical shot's tween is still running at 1.1 seconds and done within another 3.1,
		// leaving scale 1.
		Assert.True(LeanTween.isTweening(shot.gameObject));
		Host.Run(3.1f, 0.1f);
		Assert.False(LeanTween.isTweening(shot.gameObject));
		Assert.Equal(1f, shot.transform.localScale.x, 3);

		// 7.2 seconds after a spill starts, its scale lies between 0.2 and 0.4.
		blood.spillBloodHandler();
		Host.Run(7.2f, 0.1f);
		float s = blood.bloodSpill.transform.localScale.x;
		Assert.InRange(s, 0.2f, 0.4f);
	}

	[Fact]
	public void LevelSwitchesByLevelNumber()
	{
		// Level 12 drives every switch here. The hole with Level 5 disables its own collider and
		// the main hole's, offOnLevel12 turns off both objects, the clothes take the police
		// material, and the lava collider stays off for about a second.
		Constants.Selected_Level = 12;
		GameObject lava = null, hole = null, obj1 = null, obj2 = null;
		WhenItHasToOff off = null;
		ClothesChange clothes = null;
		Material police = new Material();
		Host.Build(() =>
		{
			lava = Make<lavaActivatn>("Lava").gameObject;
			lava.GetComponent<lavaActivatn>().level = 12;
			lava.AddComponent<BoxCollider>().enabled = false;
			off = Make<WhenItHasToOff>("Hole");
			off.gameObject.AddComponent<BoxCollider>();
			off.Level = 5;
			hole = new GameObject("MainHole");
			hole.AddComponent<CapsuleCollider>();
			off.mainHole = hole;
			offOnLevel12 o = Make<offOnLevel12>("Switch");
			o.obj1 = obj1 = new GameObject("Obj1");
			o.obj2 = obj2 = new GameObject("Obj2");
			clothes = Make<ClothesChange>("Clothes");
			clothes.PLayerMesh = Make<SkinnedMeshRenderer>("Body");
			clothes.policemanmat = police;
		});
		Host.Step(0.1f);
		Assert.False(off.GetComponent<BoxCollider>().enabled);
		Assert.False(hole.GetComponent<CapsuleCollider>().enabled);
		Assert.False(obj1.activeSelf || obj2.activeSelf);
		Assert.Same(police, clothes.PLayerMesh.material);
		Assert.False(lava.GetComponent<Collider>().enabled);
		Host.Run(1.1f, 0.1f);
		Assert.True(lava.GetComponent<Collider>().enabled);
		// Reactivating the two objects does not stick: the next tick turns them off again.
		obj1.SetActive(true);
		obj2.SetActive(true);
		Host.Step(0.1f);
		Assert.False(obj1.activeSelf || obj2.activeSelf);
	}

	[Fact]
	public void TunnelsMoveThePlayerThroughUnderAFade()
	{
		tunnelpassgae tunnel = null;
		GameObject holder = null, player = null;
		Host.Build(() =>
		{
			new GameObject("FadeSound") { tag = "FadeSound" }.AddComponent<AudioSource>();
			tunnel = Make<tunnelpassgae>("Tunnel");
			// The player sits at local (1,0,0) under a holder at the origin, so an offset of 20 on
			// z sends it to (1,0,20).
			tunnel.end_position_offset = new Vector3(0, 0, 20);
			tunnel.fadeIn = new GameObject("FadeIn");
			tunnel.fadeIn.AddComponent<tk2dSprite>();
			tunnel.fadeIn.SetActive(false);
			holder = new GameObject("PlayerPosition");
			player = new GameObject("Player") { tag = Constants.TANK3D_TAG_PLAYER };
			player.transform.SetParent(holder.transform, true);
			player.transform.localPosition = new Vector3(1, 0, 0);
			player.AddComponent<NavMeshAgent>();
		});
		Host.Step(0.1f);
		// On entry the fade shows, the agent stops and the player jumps by the offset. 0.4 seconds
		// later the agent is back on and the player's local position is (1,0,0) again.
		tunnel.gameObject.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		Assert.True(tunnel.fadeIn.activeSelf);
		Assert.False(player.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal(new Vector3(1, 0, 20), player.transform.position);
		Host.Run(0.4f, 0.1f);
		Assert.True(player.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal(new Vector3(1, 0, 0), player.transform.localPosition);
		// After 11 more seconds the fade object is inactive again, with its alpha reported as 255.
		Host.Run(11f, 0.1f);
		Assert.False(tunnel.fadeIn.activeSelf);
		Assert.Equal(255f, tunnel.fadeIn.GetComponent<tk2dSprite>().color.a);
	}

	[Fact]
	public void ConversationTypesItsMessageThenWalksThePlayerOn()
	{
		conversationscript talk = null;
		GameObject holder = null, joystick = null;
		Constants.Selected_Level = 5;
		Host.Build(() =>
		{
			// The door starts fully frozen so the test can see ResumeGame release it.
			new GameObject("LockedDoor") { tag = "LockedDoor" }.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			Example.Scenes.Gameplay g = Example.Scenes.Level();
			holder = g.player.transform.parent.gameObject;
			joystick = g.joystick.gameObject;
			talk = Make<conversationscript>("Conversation");
			talk.Joystick = joystick;
			talk.textmesh = new GameObject("Speech").AddComponent<TextMesh>();
			talk.Message = "Hello";
			AnimateTweenUsingPositionArray slide = talk.gameObject.AddComponent<AnimateTweenUsingPositionArray>();
			slide.positions = new[] { Vector3.zero, new Vector3(0, 300, 0) };
			// The panel starts at positions[1]. Within 1.7 seconds it slides to zero and the
			// joystick is disabled, and the message is fully typed 5 seconds later.
			slide.transform.localPosition = slide.positions[1];
		});
		Host.Step(0.1f);
		talk.StartCoroutine(talk.StartConversation());
		Host.Run(1.7f, 0.1f);
		Assert.Equal(Vector3.zero, talk.transform.localPosition);
		Assert.False(joystick.GetComponent<CNJoystick>().enabled);
		Host.Run(5f, 0.1f);
		Assert.Equal("Hello", talk.textmesh.text);

		// ResumeGame unfreezes the door and walks the player on with Translate 3 and its
		// controller off. 2.1 seconds later the holder is at local x 140 and both the controller
		// and the joystick are enabled again.
		talk.SendMessage("ResumeGame");
		Assert.Equal(RigidbodyConstraints.None, GameObject.FindGameObjectWithTag("LockedDoor").GetComponent<Rigidbody>().constraints);
		Assert.Equal(3f, holder.GetComponentInChildren<Animator>().GetFloat("Translate"));
		Assert.False(holder.GetComponentInChildren<Controller3DExample>().enabled);
		Host.Run(2.1f, 0.1f);
		Assert.Equal(140f, holder.transform.localPosition.x);
		Assert.True(holder.GetComponentInChildren<Controller3DExample>().enabled);
		Assert.True(joystick.GetComponent<CNJoystick>().enabled);
	}

	[Fact]
	public void SoundsCollidersAndOneShotPieces()
	{
		mudScript mud = null;
		footsound feet = null;
		activateSounds sounds = null;
		colliderSwap swap = null;
		weaponColliderHandler weapons = null;
		ColliderChecker checker = null;
		GameObject arrow = null, next = null, current = null;
		DestroyScript timed = null;
		Host.Build(() =>
		{
			mud = Make<mudScript>("Mud");
			mud.source = mud.gameObject.AddComponent<AudioSource>();
			mud.mud = new AudioClip(); mud.sand = new AudioClip();
			feet = Make<footsound>("Feet");
			feet.asource = feet.gameObject.AddComponent<AudioSource>();
			sounds = Make<activateSounds>("Sounds");
			sounds.audio = sounds.gameObject.AddComponent<AudioSource>();
			swap = Make<colliderSwap>("Swap");
			swap.pelvis = new GameObject("Pelvis");
			swap.pelvis.AddComponent<CapsuleCollider>();
			swap.playerGravity = swap.gameObject.AddComponent<Rigidbody>();
			swap.SmallCollider = new GameObject("Small");
			swap.ultraSmallCollider = new GameObject("UltraSmall");
			swap.blockButton = new GameObject("Block");
			swap.MovementJoystick = Make<CNJoystick>("Stick");
			weapons = Make<weaponColliderHandler>("Weapons");
			weapons.weapons = new[] { new GameObject("Sword") };
			weapons.weapons[0].AddComponent<BoxCollider>().enabled = false;
			checker = Make<ColliderChecker>("Checker");
			checker.lvl2ColObject = new GameObject("LadderA");
			checker.lvl2ColObject.AddComponent<LadderUpDown>();
			checker.lvl2ColObject_ = new GameObject("LadderB");
			checker.lvl2ColObject_.AddComponent<LadderUpDown>();
			arrow = new GameObject("Arrow");
			remove_arrow r = arrow.AddComponent<remove_arrow>();
			r.is_next_active = true;
			r.next_chunk = next = new GameObject("NextChunk");
			r.current_chunk = current = new GameObject("CurrentChunk");
			next.SetActive(false);
			timed = Make<DestroyScript>("Timed");
		});
		Host.Step(0.1f);
		// The mud source plays the sand clip by default and the mud clip while
		// CheckCollide.isOnMud is true.
		Assert.Same(mud.sand, mud.source.clip);
		CheckCollide.isOnMud = true;
		Host.Step(0.1f);
		Assert.Same(mud.mud, mud.source.clip);
		// Resetting the static flag keeps it from leaking into other tests.
		CheckCollide.isOnMud = false;

		// The footstep source starts only for a collider named Terrain; Rock stays silent.
		feet.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("Rock"));
		Assert.False(feet.asource.isPlaying);
		feet.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("Terrain"));
		Assert.True(feet.asource.isPlaying);
		sounds.JumpSound(); sounds.FallSound(); sounds.MudSound();
		// Each of the three sound calls plays once.
		Assert.Equal(3, sounds.audio.PlayCount);

		// The ultra-small swap turns off the pelvis collider, the joystick and gravity, and shows
		// the ultra-small collider and the block button. BigCollider reverses all of this and
		// hides both small colliders.
		swap.UltraSmallCollider();
		Assert.False(swap.pelvis.GetComponent<CapsuleCollider>().enabled || swap.MovementJoystick.enabled || swap.playerGravity.useGravity);
		Assert.True(swap.ultraSmallCollider.activeSelf && swap.blockButton.activeSelf);
		swap.BigCollider();
		Assert.True(swap.pelvis.GetComponent<CapsuleCollider>().enabled && swap.MovementJoystick.enabled && swap.playerGravity.useGravity);
		Assert.False(swap.SmallCollider.activeSelf || swap.ultraSmallCollider.activeSelf || swap.blockButton.activeSelf);

		// The two messages switch the weapon colliders on and off.
		weapons.SendMessage("enable_weapon_collider");
		Assert.True(weapons.weapons[0].GetComponent<Collider>().enabled);
		weapons.SendMessage("disable_weapon_collider");
		Assert.False(weapons.weapons[0].GetComponent<Collider>().enabled);

		GameObject cube = new GameObject("Cube") { tag = "CubetoCollide2" };
		// A cube tagged CubetoCollide2 marks only the second ladder as reached.
		checker.gameObject.SendMessage("OnTriggerEnter", cube.AddComponent<BoxCollider>());
		Assert.True(checker.lvl2ColObject_.GetComponent<LadderUpDown>().isReachedToDestination2);
		Assert.False(checker.lvl2ColObject.GetComponent<LadderUpDown>().isReachedToDestination);

		// The arrow ignores a non-player collider. The player's collider activates the next chunk
		// and hides the current one, and the arrow is destroyed on the next tick.
		arrow.SendMessage("OnTriggerEnter", Make<BoxCollider>("Guard"));
		Assert.False(next.activeSelf);
		GameObject player = new GameObject("Player") { tag = Constants.TANK3D_TAG_PLAYER };
		arrow.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		Assert.True(next.activeSelf);
		Assert.False(current.activeSelf);
		Host.Step(0.1f);
		Assert.True(arrow == null);
		// The DestroyScript object survives the first tick and is gone within a further second.
		Assert.False(timed == null);
		Host.Run(1f, 0.1f);
		Assert.True(timed == null);
	}

	[Fact]
	public void AnimationsPushesTargetsAndCameras()
	{
		DifferentIdleAnim idle = null;
		jetsky_sitting_style jetski = null;
		CharacterControllerPhysicsPush push = null;
		setCameraTarget camTarget = null;
		TargetReceiver receiver = null;
		GameObject player = null;
		GunEnable gun = null;
		Constants.Selected_Level = 2;
		Host.Build(() =>
		{
			idle = Make<DifferentIdleAnim>("Idle");
			idle.anim = idle.gameObject.AddComponent<Animator>();
			idle.anim.SetFloat("Translate", 7);
			jetski = new GameObject("Rider").AddComponent<Animator>().gameObject.AddComponent<jetsky_sitting_style>();
			push = Make<CharacterControllerPhysicsPush>("Pusher");
			camTarget = Make<setCameraTarget>("CamTarget");
			camTarget.camera = new GameObject("CutCamera");
			camTarget.camera.SetActive(false);
			player = new GameObject("Player") { tag = Constants.TANK3D_TAG_PLAYER };
			receiver = Make<TargetReceiver>("Guard");
			receiver.gameObject.AddComponent<set_target>();
			gun = Make<GunEnable>("GunEnable");
			// The gun needs level 8, so at level 2 it stays disabled.
			gun.MinimumGunLevel = 8;
			gun.GunModule = Make<GunFire>("Gun");
			gun.GunModule.enabled = false;
		});
		Host.Step(0.1f);
		// The rider's JetSky flag is set on the first tick.
		Assert.True(jetski.GetComponent<Animator>().GetBool("JetSky"));
		Assert.False(gun.GunModule.enabled);
		Host.Run(2.1f, 0.1f);
		// The idle script brings Translate from 7 into the range 0 to 2 within 2.1 seconds.
		Assert.InRange(idle.anim.GetFloat("Translate"), 0, 2);
		// set_target sends the player's transform once by 2.2 seconds, then twice more by 4.7.
		Assert.Equal(1, receiver.count);
		Assert.Same(player.transform, receiver.last);
		Host.Run(2.5f, 0.1f);
		Assert.Equal(3, receiver.count);

		Rigidbody crate = new GameObject("Crate").AddComponent<Rigidbody>();
		Collider crateCollider = crate.gameObject.AddComponent<BoxCollider>();
		// A push with downward y (-0.5) leaves the crate still. A push of (1, 0.2, 1) sets the
		// velocity to (2, 0, 2), with y dropped and x and z doubled. A kinematic crate is not
		// pushed.
		push.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = crateCollider, moveDirection = new Vector3(1, -0.5f, 0) });
		Assert.Equal(Vector3.zero, crate.velocity);
		push.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = crateCollider, moveDirection = new Vector3(1, 0.2f, 1) });
		Assert.Equal(new Vector3(2, 0, 2), crate.velocity);
		crate.isKinematic = true;
		crate.velocity = Vector3.zero;
		push.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = crateCollider, moveDirection = Vector3.forward });
		Assert.Equal(Vector3.zero, crate.velocity);

		// enableCamera activates the cut camera.
		camTarget.enableCamera();
		Assert.True(camTarget.camera.activeSelf);
	}
}
