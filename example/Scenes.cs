/*
 * Constructs the menu and gameplay scenes by creating GameObjects, adding components and wiring
 * their public fields to one another, all inside a callback handed to Host.Build. Obj is the base
 * helper, and Add, Text, Panel and Marks build on it for Menu and Level. Both builders return
 * values that are assigned only inside that callback, so those values are filled once Host.Build
 * has run it. Later lookups depend on the names and tags given here, such as GameObject.Find by
 * name and FindGameObjectWithTag.
 */
using UnityEngine;

namespace Example
{
	/// <summary>Builds the game's scenes in code, as Unity would load them, with their fields set.</summary>
	public static class Scenes
	{
		/// <summary>
		/// Creates an object and then optionally parents, tags and deactivates it. An object made
		/// inactive here does not run Awake on components added to it later until it is activated.
		/// </summary>
		public static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			// Passing false keeps the new object's local position, rotation and scale at their
			// defaults under the parent instead of preserving its world placement.
			if (parent != null) go.transform.SetParent(parent, false);
			if (tag != null) go.tag = tag;
			if (!active) go.SetActive(false);
			return go;
		}

		/// <summary>
		/// Creates one object per call and returns its single new component, so callers reach the
		/// object through the component's gameObject or transform.
		/// </summary>
		static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component
		{
			return Obj(name, parent, tag).AddComponent<T>();
		}

		/// <summary>
		/// TextMesh objects made this way are what Program.ShowTexts finds and prints.
		/// </summary>
		static TextMesh Text(string name, Transform parent) { return Add<TextMesh>(name, parent); }

		/// <summary>A panel that slides between shown (index 0) and hidden (index 1).</summary>
		static AnimateTweenUsingPositionArray Panel(string name, Transform parent)
		{
			AnimateTweenUsingPositionArray panel = Add<AnimateTweenUsingPositionArray>(name, parent);
			panel.positions = new[] { Vector3.zero, new Vector3(0, -1000, 0) };
			// Starting at index 1 means each panel begins off screen at y = -1000. A
			// MoveToPostion(0) call is what brings it in.
			panel.transform.localPosition = panel.positions[1];
			return panel;
		}

		/// <summary>
		/// Names are numbered from 1: Marks("Bought", 5, p) makes Bought1 to Bought5. So marks[i]
		/// stands for item or level i + 1, which is the numbering that refreshItems and
		/// refreshLevels check.
		/// </summary>
		static GameObject[] Marks(string name, int count, Transform parent)
		{
			GameObject[] marks = new GameObject[count];
			for (int i = 0; i < count; i++) marks[i] = Obj(name + (i + 1), parent);
			return marks;
		}

		/// <summary>The menu scene; its MainMenu is the receiver of taps.</summary>
		public static MainMenu Menu()
		{
			// Stays null until Host.Build runs the callback below.
			MainMenu menu = null;
			Host.Build(() =>
			{
				// The MainCamera tag is what Unity's Camera.main looks for.
				GameObject cam = Obj("Main Camera", null, "MainCamera");
				cam.AddComponent<Camera>();
				Transform ui = Obj("UI").transform;

				TapdaqTest tapdaq = Add<TapdaqTest>("Tapdaq", null, "Tapdaq");
				tapdaq.Adpanel_MainMenu = Panel("TapdaqAdPanel", ui).gameObject;
				tapdaq.camera = Obj("TapdaqCamera", null, null, false);

				menu = Add<MainMenu>("MainMenu");
				// The fade overlay lives on the camera object, not on the menu's own object.
				menu.fadeOverlay = cam.AddComponent<CameraFade>();
				TopBarManipulator top = Add<TopBarManipulator>("TopBar", ui);
				top.menuOnlyItems = new[] { Obj("LeaderboardIcon", top.transform), Obj("SettingsIcon", top.transform) };
				menu.TopBar = top.gameObject;
				menu.ModeObj = Obj("Modes", ui, null, false);
				menu.door = Obj("Door");
				menu.player = Obj("MenuPlayer");
				menu.player.AddComponent<EnterExitDoor>();
				// The same Animator is stored in both anim and playerAnim.
				menu.anim = menu.player.AddComponent<Animator>();
				menu.playerAnim = menu.anim;

				NewStoreScript store = Add<NewStoreScript>("Store", ui);
				store.boughtMarks = Marks("Bought", 5, store.transform);
				store.equippedMarks = Marks("Equipped", 5, store.transform);
				menu.StorePrefab = store.gameObject;
				menu.StoreScreen = Obj("StoreScreen", ui);
				menu.StoreScreen.transform.eulerAngles = new Vector3(0, 0, 180);
				Add<tk2dUIScrollableArea>("StoreScroll", menu.StoreScreen.transform);
				menu.StoreButton = Obj("StoreButton", ui);
				menu.PlayButton = Obj("PlayButton", ui);
				menu.LeaderBoardButton = Obj("LeaderBoardButton", ui);
				menu.WeaponLockingItem = Obj("WeaponLockingItem", ui);

				// Each of these panels starts hidden. The energy texts and button are children of
				// the Energy panel, so they slide with it.
				menu.BackButton = Panel("BackButton", ui);
				menu.Energy = Panel("EnergyPanel", ui);
				menu.energyFillButton = Obj("EnergyRefillButton", menu.Energy.transform);
				menu.energyFillText = Text("EnergyFillText", menu.Energy.transform);
				menu.energyTime = Text("EnergyTime", menu.Energy.transform);
				menu.LevelsMain = Panel("LevelsMain", ui);
				menu.LevelScreen = Panel("LevelScreen", ui);
				menu.RiotLevelScreen = Panel("RiotLevelScreen", ui);
				menu.RateUs = Panel("RateUs", ui);
				menu.LevelUp = Panel("LevelUp", ui);
				menu.levelUpScreenVal = Text("LevelUpValue", menu.LevelUp.transform);
				menu.levelUpScreenReward = Text("LevelUpReward", menu.LevelUp.transform);
				menu.IAPScreen = Panel("IAPScreen", ui);
				// The manager goes on the panel's own object because onBACK calls
				// GetComponent<AnimateTweenUsingPositionArray> on itself to slide out.
				IAPScreenManager iap = menu.IAPScreen.gameObject.AddComponent<IAPScreenManager>();
				// The cash page starts inactive, so the first onBACK slides the whole screen out
				// instead of just closing the page.
				iap.cashPage = Obj("CashPage", iap.transform, null, false);

				LevelButtonsInitializer levels = Add<LevelButtonsInitializer>("LevelButtons", menu.LevelsMain.transform);
				// There are twelve locks, LevelLock1 to LevelLock12. refreshLevels shows lock i
				// while level i + 1 is not unlocked.
				levels.levelLocks = Marks("LevelLock", 12, levels.transform);
				menu.levels = levels;

				menu.connectingScreenTxt = Text("ConnectingText", ui);
				// The currency and XP displays are children of the top bar.
				menu.coinCurrency = Text("Coins", top.transform);
				menu.cashCurrency = Text("Cash", top.transform);
				menu.levelNumber = Text("XPLevel", top.transform);
				menu.levelBar = Obj("XPBar", top.transform).transform;

				// One AudioSource serves as the refill, consumed and level-up sound, so these
				// sounds cannot play over one another.
				menu.energyRefillSound = menu.gameObject.AddComponent<AudioSource>();
				menu.energyConsumedSound = menu.energyRefillSound;
				menu.levelUpSound = menu.energyRefillSound;
				EnergyBar bar = Add<EnergyBar>("EnergyBar", top.transform);
				// updateBar scales this child along x to the energy fraction, for example 5 of 10
				// gives 0.5.
				bar.bar = Obj("EnergyFill", bar.transform).transform;
				bar.valueText = Text("EnergyValue", bar.transform);
				menu.mEnergyBar = bar;
			});
			return menu;
		}

		/// <summary>The pieces of a gameplay scene that the host and tests reach.</summary>
		public class Gameplay
		{
			public GameObject player;
			public Controller3DExample controller;
			public CheckCollide collide;
			public CNJoystick joystick;
			public HudScript hud;
			public tutorialScripts tutorial;
			public TextMesh tutorialText;
			public KillEnemyRange killRange;
			public WeaponCollisionCheck weapon;
		}

		/// <summary>The gameplay scene of Constants.Selected_Level; its player is the receiver of taps.</summary>
		public static Gameplay Level()
		{
			// Filled inside the callback, like menu above.
			Gameplay g = new Gameplay();
			Host.Build(() =>
			{
				Transform ui = Obj("HUDCamera").transform;
				GameObject positions = Obj("PlayerPosition", null, Constants.TAG_PLAYER_POSITION);
				// The player is tagged Player and sits under the PlayerPosition-tagged object.
				GameObject player = Obj("Player", positions.transform, Constants.TANK3D_TAG_PLAYER);
				g.player = player;
				player.AddComponent<CharacterController>();
				player.AddComponent<Rigidbody>();
				Animator anim = player.AddComponent<Animator>();
				player.AddComponent<AudioSource>();
				NavMeshAgent agent = player.AddComponent<NavMeshAgent>();
				// The navigation agent is present but disabled from the start.
				agent.enabled = false;
				// HealthController on the player finds Controller3DExample on this same object.
				// When health reaches 0, it looks up the object tagged Hud to call gameOver.
				HealthController health = player.AddComponent<HealthController>();

				GameObject camPivot = Obj("CameraPivot");
				// The main camera is a child of the pivot, so moving the pivot carries the camera,
				// which keeps its (0, 3.74, -5.19) offset.
				GameObject cam = Obj("Main Camera", camPivot.transform, "MainCamera");
				cam.AddComponent<Camera>();
				SmoothFollow follow = cam.AddComponent<SmoothFollow>();
				follow.enabled = false;
				cam.transform.localPosition = new Vector3(0, 3.74f, -5.19f);
				Obj("smoothFollowCam", player.transform, "smoothFollowCam");

				g.joystick = Add<CNJoystick>("Joystick", ui);
				// The Hud tag is required by HealthController's FindGameObjectWithTag("Hud").
				HudScript hud = Add<HudScript>("Hud", ui, "Hud");
				hud.hudItems = Obj("HudItems", hud.transform);
				// The cart button sits inside hudItems, so hiding hudItems in lvlComplete or
				// gameOver also hides it. The two end panels start inactive until those methods
				// activate them.
				hud.cartButton = Obj("CartButton", hud.hudItems.transform, null, false);
				hud.levelCompletePanel = Obj("LevelComplete", hud.transform, null, false);
				hud.gameOverPanel = Obj("GameOver", hud.transform, null, false);
				g.hud = hud;
				Transform buttons = hud.hudItems.transform;

				Controller3DExample c = player.AddComponent<Controller3DExample>();
				CheckCollide cc = player.AddComponent<CheckCollide>();
				g.controller = c; g.collide = cc;
				c.guiding_arrow = Obj("GuidingArrow", player.transform);
				c.CameraPivot = camPivot;
				c.CameraAngle = cam;
				c.footsteps = player.GetComponent<AudioSource>();
				// Both joystick fields reference the one CNJoystick that Program drives with its
				// stick command.
				c.MovementJoystick = g.joystick;
				c.playerjoystick = g.joystick;
				c.HandAnim = Obj("HandAnim", ui);
				c.playerAnim = anim;
				c.ClimbDownPoint = Obj("ClimbDownPoint").transform;
				c.capsuleC = Obj("Capsule", player.transform);
				// The capsule collider sits on a child object rather than on the player itself.
				c.capsuleC.AddComponent<CapsuleCollider>().height = 9.54f;
				c.SuperMoveBar = Add<tk2dUIProgressBar>("SuperMoveBar", buttons);
				c.CameraFollowObject = Add<Follow>("CameraFollow", null);
				c.follow = Obj("Follow", player.transform);
				c.follow.transform.localPosition = new Vector3(0, 1, 0);
				c.PicCam = Obj("PicCamera", null, null, false);
				c.PicCam.AddComponent<Camera>();

				// The collision checker shares the controller's Animator and follow object.
				cc.playerAnim = anim; cc.anim = anim; cc.player = player; cc.follow = c.follow;
				cc.ClimbOnObstacleButton = Obj("ClimbOnObstacleButton", buttons);
				cc.JumpButton = Obj("JumpButton", buttons);
				cc.RopeClimbButton = Obj("RopeClimbButton", buttons);
				cc.HandJumpButton = Obj("HandJumpButton", buttons);
				cc.SneakButton = Obj("SneakButton", buttons);
				cc.ladder = Obj("LadderButton", buttons);
				cc.rope = Obj("RopeButton", buttons);
				cc.crawlButton = Obj("CrawlButton", buttons);
				cc.balanceButton = Obj("BalanceButton", buttons);
				cc.gos = new[] { cc.ClimbOnObstacleButton, cc.JumpButton, cc.RopeClimbButton, cc.HandJumpButton, cc.SneakButton, cc.ladder, cc.rope, cc.crawlButton, cc.balanceButton };
				// Each action button is placed at x = 300 with y = -200 + i and starts hidden. For
				// example, balanceButton at index 8 gets y = -192.
				for (int i = 0; i < cc.gos.Length; i++) { cc.gos[i].transform.localPosition = new Vector3(300, -200 + i, 0); cc.gos[i].SetActive(false); }
				// The controller and the collision checker reference the same button objects.
				c.jumpButton = cc.JumpButton; c.sneakButton = cc.SneakButton; c.crawlButton = cc.crawlButton;

				AttackAnimationEventReciever events = player.AddComponent<AttackAnimationEventReciever>();
				g.weapon = Add<WeaponCollisionCheck>("Knife", player.transform);
				// The knife collider is explicitly solid, and the leg collider below keeps the
				// default.
				g.weapon.gameObject.AddComponent<BoxCollider>().isTrigger = false;
				g.weapon.self = player.GetComponent<CharacterController>();
				g.weapon.bloodSplat = (GameObject)Resources.Load("particleEffects/BloodSplat", typeof(GameObject));
				events.weapon = g.weapon;
				WeaponCollisionCheck leg = Add<WeaponCollisionCheck>("LegWeapon", player.transform);
				leg.gameObject.AddComponent<BoxCollider>();
				leg.self = g.weapon.self;
				// Both weapons report the player's CharacterController as self and share one blood
				// effect.
				leg.bloodSplat = g.weapon.bloodSplat;
				events.LegWeapon = leg;
				// The swing and punch sounds both use the footsteps AudioSource.
				events.swingSound = c.footsteps;
				events.PunchSound = c.footsteps;
				events.SelfiButton = Obj("SelfieButton", buttons, null, false);
				g.killRange = Add<KillEnemyRange>("KillRange", player.transform);
				// A trigger collider is needed for KillEnemyRange to receive enter and exit
				// messages for enemies.
				g.killRange.gameObject.AddComponent<BoxCollider>().isTrigger = true;
				StickManEscape escape = player.AddComponent<StickManEscape>();
				escape.AttackButton = Obj("AttackButton", buttons);
				escape.knife = g.weapon.gameObject;

				TextMesh prompt = Text("TutorialMsg", ui);
				// One inactive prompt object is shared by the collision checker and the tutorial.
				prompt.gameObject.SetActive(false);
				cc.TutorialMsg = prompt.gameObject;
				g.tutorialText = prompt;

				tutorialScripts t = Add<tutorialScripts>("TutorialCamera", ui, "CameraTutorial");
				g.tutorial = t;
				t.TutorialMsg = prompt.gameObject;
				t.Hud = hud;
				t.Player = player;
				t.Joystick = g.joystick.gameObject;
				t.Camera = cam;
				t.cam = cam.GetComponent<Camera>();
				// camFollow and CameraMovement are the same component instance.
				t.camFollow = cam.AddComponent<CameraFollowExample>();
				t.CameraMovement = t.camFollow;
				t.depthReturn = Add<level1tutorialJoystickLaying>("JoystickCamera", ui);
				t.depthReturn.gameObject.AddComponent<Camera>();
				t.AttackButton = escape.AttackButton;
				t.SuperMoveButton = Obj("SuperMoveButton", buttons);
				t.JumpButton = cc.JumpButton;
				t.TheJumpButton = cc.JumpButton;
				t.playerArrow = c.guiding_arrow;
				// Each name must match a public field of tutorialScripts. If GetField finds no
				// such field it returns null, and the SetValue call then throws
				// NullReferenceException. Every matched field gets an inactive object of that name
				// under the HUD.
				foreach (string name in new[] { "joystickHand2", "JoystickBlock", "GenericBlock", "SuperMoveHand", "HandFightButton", "HandFightHand",
					"KickFightButton", "KickFightHand", "EnemyPointer", "PropSciFiGun", "GuiObject", "GolfCartHand", "GolfCartbtn", "JoystickTutorial",
					"JoystickTutorial_right", "JoystickTutorial_left", "CameraMovementTutorial", "AttackTutorial", "CameraForcedPath", "JumpTut" })
					typeof(tutorialScripts).GetField(name).SetValue(t, Obj(name, ui, null, false));
				// This line must follow the loop, because the loop is what assigns GuiObject.
				t.GuiObject.AddComponent<ExampleGui>();

				// The tutorial triggers of levels 1 to 3, named for the host's enter and exit lines.
				Add<movementOffLeftRight>("movementOffLeftRight").gameObject.AddComponent<BoxCollider>().isTrigger = true;
				// Program.Trigger looks these up with GameObject.Find, which only finds active
				// objects, so these must stay active.
				Add<reposition>("reposition").gameObject.AddComponent<BoxCollider>().isTrigger = true;
				incrementTutorial inc = Add<incrementTutorial>("incrementTutorial");
				// The increment trigger gets the camera pivot and the player.
				inc.cameraPivot = camPivot; inc.Player = player;
				Add<jumpTutorialEnvoke>("jumpTutorialEnvoke");
			});
			return g;
		}
	}
}
