/*
 * Tests movement and camera scripts by building bare objects inside Host.Build, then advancing the
 * simulated clock in 0.1-second ticks with Host.Step and Host.Run. Each test checks positions,
 * angles, nav destinations or animator values. Targets are plain objects placed with At, and some
 * scripts are given no reference to them, only the tag or name set there.
 */
using UnityEngine;
using Xunit;

public class MovingAndCameraTests : GameTest
{
	/// <summary>
	/// Creates a named object at a world position; the tag is set only when one is given.
	/// </summary>
	static GameObject At(string name, Vector3 position, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.position = position;
		return go;
	}

	[Fact]
	public void CiviliansPatrolBetweenPointsAndWaitAtEach()
	{
		CivilianPetrol walker = null, escort = null;
		Transform a = null, b = null;
		Host.Build(() =>
		{
			walker = new GameObject("Civilian").AddComponent<CivilianPetrol>();
			walker.gameObject.AddComponent<Animator>();
			// The agent starts disabled; the patrol script is asserted to have enabled it within
			// 1.1 seconds.
			walker.gameObject.AddComponent<NavMeshAgent>().enabled = false;
			walker.turningStay = 1;
			a = At("A", new Vector3(0, 0, 3)).transform;
			b = At("B", new Vector3(0, 0, -3)).transform;
			walker.points = new[] { a, b };
			escort = new GameObject("Escort").AddComponent<CivilianPetrol>();
			escort.gameObject.AddComponent<Animator>();
			escort.gameObject.AddComponent<NavMeshAgent>().enabled = false;
			escort.points = new[] { a };
		});
		Animator anim = walker.GetComponent<Animator>();
		NavMeshAgent agent = walker.GetComponent<NavMeshAgent>();
		Host.Run(1.1f, 0.1f);
		Assert.True(agent.enabled);
		Assert.Equal(a.position, agent.destination);
		// While walking to A the walker's Translate is 0.01. On arrival it drops to 0 for the
		// wait, then the walker heads to B at 0.005, and about four seconds later it is back on A.
		Host.Step(0.1f);
		Assert.Equal(0.01f, anim.GetFloat("Translate"));
		Host.Run(1f, 0.1f);
		Assert.Equal(0f, anim.GetFloat("Translate"));
		Host.Run(1.5f, 0.1f);
		Assert.Equal(b.position, agent.destination);
		Assert.Equal(0.005f, anim.GetFloat("Translate"));
		Host.Run(4f, 0.1f);
		Assert.Equal(a.position, agent.destination);
		// An escort with a single point stays on that point with Translate 0.
		Assert.Equal(a.position, escort.GetComponent<NavMeshAgent>().destination);
		Assert.Equal(0f, escort.GetComponent<Animator>().GetFloat("Translate"));

		GameObject player = new GameObject("Player") { tag = Constants.TANK3D_TAG_PLAYER };
		// Entering and then leaving the player's trigger toggles CollideToPlayer on and off.
		walker.gameObject.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		Assert.True(walker.CollideToPlayer);
		walker.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
		Assert.False(walker.CollideToPlayer);
	}

	[Fact]
	public void ZombiesWalkToTheirTargetAttackThereAndRecoverFromHits()
	{
		Zombie zombie = null;
		GameObject target = null;
		Host.Build(() =>
		{
			// The zombie gets no reference to this target; it is placed 10 units away under the
			// tag shown.
			target = At("Tank", new Vector3(0, 0, 10), "MoPubManager");
			zombie = new GameObject("Zombie").AddComponent<Zombie>();
			zombie.gameObject.AddComponent<Animation>();
			zombie.navAgent = zombie.gameObject.AddComponent<NavMeshAgent>();
			zombie.animHandler = zombie.gameObject.AddComponent<ZombieAnimationHandler>();
		});
		Animation anim = zombie.GetComponent<Animation>();
		Host.Step(0.1f);
		Assert.True(anim.IsPlaying("walk"));
		// Within 2.5 seconds the zombie arrives and plays one of its two attacks. A hit plays
		// hit1, and a second hit during recovery still ends back in the Attack state.
		Host.Run(2.5f, 0.1f);
		Assert.True(zombie.isReached);
		Assert.True(anim.IsPlaying("attack1") || anim.IsPlaying("attack2"));
		zombie.OnHit();
		Assert.True(anim.IsPlaying("hit1"));
		Host.Run(0.2f, 0.1f);
		zombie.OnHit();
		Host.Run(0.6f, 0.1f);
		Assert.Equal(ZombieAnimationHandler.AnimState.Attack, zombie.animHandler.currAnim);
		// Moving the target 30 units further sends the zombie back to walking on the next tick.
		target.transform.position = new Vector3(0, 0, 40);
		Host.Step(0.1f);
		Assert.True(anim.IsPlaying("walk"));
	}

	[Fact]
	public void FollowersBoatsAndPathMarkersChaseTheirTargets()
	{
		follow_player follower = null;
		boatFollow boat = null;
		follow_box box = null;
		GameObject target = null, boatTarget = null;
		Host.Build(() =>
		{
			target = At("Tank", new Vector3(0, 0, 3), "MoPubManager");
			follower = new GameObject("Follower").AddComponent<follow_player>();
			follower.gameObject.AddComponent<Animator>();
			follower.agent = follower.gameObject.AddComponent<NavMeshAgent>();
			follower.agent.enabled = false;
			follower.is_follow_player = true;
			boatTarget = At("BoatSpot", new Vector3(5, 0, 0));
			boat = new GameObject("Boat").AddComponent<boatFollow>();
			boat.gameObject.AddComponent<NavMeshAgent>();
			boat.target = boatTarget.transform;
			box = new GameObject("Box").AddComponent<follow_box>();
			box.gameObject.AddComponent<NavMeshAgent>().speed = 0;
			box.destination = At("BoxEnd", new Vector3(10, 0, 0));
			box.new_object = (GameObject)Resources.Load("Marker", typeof(GameObject));
			box.least_distance = 1.5f;
			box.distribution_count = 5;
		});
		Host.Step(0.1f);
		// The follower's agent is enabled on the first tick and walking on the second. The target
		// 3 units away is reached within a second, where walking stops.
		Assert.True(follower.agent.enabled);
		Host.Step(0.1f);
		Assert.True(follower.GetComponent<Animator>().GetBool("is_walking"));
		Host.Run(1f, 0.1f);
		Assert.False(follower.GetComponent<Animator>().GetBool("is_walking"));

		// With these box settings, the path to x=10 holds markers at x 2, 5 and 10.
		Assert.Equal(new[] { 2f, 5f, 10f }, System.Array.ConvertAll(
			System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "Marker(Clone)"), t => (float)System.Math.Round(t.position.x, 2)));
		Host.Run(2.1f, 0.1f);
		Host.Step(0.1f);
		// Still three markers after the further run, and the boat ends exactly on its target.
		Assert.Equal(3, System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "Marker(Clone)").Length);
		Assert.Equal(boatTarget.transform.position, boat.transform.position);
	}

	[Fact]
	public void FollowCamerasSitBehindAndAboveTheTargetAndLookAtIt()
	{
		SmoothFollow cam = null;
		GameObject target = null;
		Host.Build(() =>
		{
			target = At("Player", new Vector3(1, 0, 1));
			target.transform.eulerAngles = new Vector3(0, 90, 0);
			cam = new GameObject("Camera").AddComponent<SmoothFollow>();
			cam.target = target.transform;
			cam.distance = 4;
			cam.height = 2;
			// Damping of 100 makes the camera settle within the run. The target faces +x (yaw 90),
			// so 4 units behind (1,0,1) is x=-3, z=1, raised by the height to y=2, and the
			// camera's yaw matches at 90.
			cam.rotationDamping = 100;
			cam.heightDamping = 100;
		});
		Host.Run(1.2f, 0.1f);
		Assert.Equal(-3f, cam.transform.position.x, 2);
		Assert.Equal(2f, cam.transform.position.y, 2);
		Assert.Equal(1f, cam.transform.position.z, 2);
		Assert.Equal(90f, cam.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void SmallCameraAndPointerHelpers()
	{
		GameObject parent = null, child = null, flat = null, scaled = null, pivot = null, pointer = null, player = null, mainCam = null;
		Constants.Selected_Level = 1;
		Host.Build(() =>
		{
			mainCam = At("Main Camera", new Vector3(0, 0, -10), "MainCamera");
			mainCam.AddComponent<Camera>();
			parent = At("Rig", Vector3.zero);
			child = new GameObject("Anchor");
			child.transform.SetParent(parent.transform, true);
			child.transform.localPosition = new Vector3(0, 0, 1);
			child.AddComponent<temp_follow>();
			flat = new GameObject("Label");
			flat.transform.eulerAngles = new Vector3(0, 45, 0);
			flat.AddComponent<pointToCamera>();
			scaled = new GameObject("Scaled");
			scaled.AddComponent<maintainLocalScale>();
			pivot = new GameObject("CameraPivot");
			pivot.transform.localEulerAngles = new Vector3(20, 0, 0);
			incrementTutorial turn = new GameObject("TurnTrigger").AddComponent<incrementTutorial>();
			turn.cameraPivot = pivot;
			pointer = At("Pointer", new Vector3(0, 0, 10));
			pointer.AddComponent<SceneToUIPosition>();
			player = At("Player", new Vector3(0, 0, 5));
			At("SelfieDirection", new Vector3(5, 0, 5), "selfieDirection");
			player.AddComponent<LookAtStickMAn>().baseOffsetAngle = 10;
		});
		Host.Step(0.1f);
		// Moving the anchor to (2,0,1) makes temp_follow move the rig to (2,0,0) and keep the
		// anchor at local (0,0,1).
		child.transform.position = new Vector3(2, 0, 1);
		Host.Step(0.1f);
		Assert.Equal(new Vector3(2, 0, 0), parent.transform.position);
		Assert.Equal(new Vector3(0, 0, 1), child.transform.localPosition);
		// After one tick, the label's yaw turns from 45 to 0, the scale becomes 2.4, the pointer's
		// yaw becomes 180, and the player with offset 10 ends at yaw 280.
		Assert.Equal(0f, flat.transform.eulerAngles.y, 1);
		Assert.Equal(2.4f, scaled.transform.localScale.x);
		Assert.Equal(180f, pointer.transform.eulerAngles.y, 1);
		Assert.Equal(280f, player.transform.eulerAngles.y, 1);

		// Touching the turn trigger swings the pivot to yaw 90 within 3 seconds while keeping its
		// 20-degree pitch.
		GameObject.Find("TurnTrigger").SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		Host.Run(3f, 0.1f);
		Assert.Equal(90f, pivot.transform.eulerAngles.y, 0);
		Assert.Equal(20f, pivot.transform.eulerAngles.x, 0);
	}
}
