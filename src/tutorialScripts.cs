/*
 * Runs the in-game tutorials. OnEnable picks one sequence based on the selected level and the
 * saved preference flags. Each sequence is a chain of coroutines that shows hands and hints, turns
 * the joystick on or off, and then waits each frame until the shared counter
 * Constants.tutorialIncremental, which other code raises, reaches the next threshold. AnimateText
 * types each prompt into TutorialMsg. Steps are logged through GAManager, and PreferenceManager
 * setters save completion, so OnEnable skips a finished tutorial the next time.
 */
using UnityEngine;
using System.Collections;

public class tutorialScripts : MonoBehaviour {
	public  level1tutorialJoystickLaying depthReturn;
	public GameObject joystickHand2,JoystickBlock,GenericBlock;
	public Camera cam;
	public GameObject SuperMoveButton;
	public GameObject SuperMoveHand;
	/// <summary>
	/// CheckEnemyDeadCount sets this once two enemies are down. FirmhandOnEnemy reads it every
	/// frame, so that coroutine needs it set first.
	/// </summary>
	private GameObject LastEnemy;
	
    public GameObject HandFightButton, HandFightHand, KickFightButton, KickFightHand, EnemyPointer;
	public GameObject Player;
public GameObject PropSciFiGun;

    public GameObject GuiObject;
	public GameObject AttackButton;
	public GameObject GolfCartHand;
    public GameObject GolfCartbtn;
	public GameObject JoystickTutorial;
	public GameObject JoystickTutorial_right;
	public GameObject JoystickTutorial_left;
	public GameObject CameraMovementTutorial;
	public GameObject AttackTutorial;
	public GameObject TutorialMsg;
	
	public GameObject Joystick;
	public GameObject Camera;
	public bool tutorialCompleted;
	public CameraFollowExample CameraMovement;
	 bool ispushtutorialCompleted = false;
	 public GameObject playerArrow;
	 public GameObject CameraForcedPath;
	 
	 public HudScript Hud;

     public GameObject JumpTut;
     public GameObject JumpButton;
     public GameObject TheJumpButton;

    public CameraFollowExample camFollow;
    public static bool jumpCrossed = false;

	/// <summary>
	/// Level 4 sequence. It waits each frame until Constants.is_inCart is true, then hides the
	/// cart, attack and super move controls and turns off the joystick. It blinks the arrow and
	/// hands over to joyStickTutorialForCart.
	/// </summary>
	IEnumerator startguideForCart()
	{
        // Turning the HUD off and then on leaves it active and makes its components run their
        // OnEnable again.
        Hud.hudItems.SetActive(false);
        Hud.hudItems.SetActive(true);
        GolfCartHand.SetActive(true);
        while (!Constants.is_inCart)
        {
            yield return new WaitForEndOfFrame();
        }
        // The cart flow sets the counter to 1 itself, so the waits for 2 and 3 in moveRight_cart
        // and moveLeft_cart count from here.
        Constants.tutorialIncremental = 1;
        GolfCartbtn.SetActive(false);
        GolfCartHand.SetActive(false);
        SuperMoveButton.SetActive(false);
        AttackButton.SetActive(false);
        Joystick.GetComponent<CNJoystick>().Disable();
        yield return new WaitForSeconds(0.1f);
        TutorialMsg.GetComponent<TextMesh>().text = "Follow Arrow on your head to move forward.";

        // With the counter at 2, the arrow goes off for 0.5 seconds and on for 0.5 seconds twice.
        // That takes 2 seconds and ends with the arrow visible.
        int counter = 2;
        while (counter > 0)
        {
            playerArrow.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerArrow.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            counter--;
        }
        joyStickTutorialForCart();
	}
	/// <summary>
	/// Shares the arrow blink with startguideForCart, but it logs Tutorial:Step1 and goes to
	/// JoyStickTutorial instead of the cart variant.
	/// </summary>
	IEnumerator Wait_Blinker()
	{
        Hud.hudItems.SetActive(false);
        Hud.hudItems.SetActive(true);
        GAManager.Instance.LogDesignEvent("Tutorial:Step1");

        SuperMoveButton.SetActive(false);
        AttackButton.SetActive(false);

        yield return new WaitForSeconds(0.1f);
        TutorialMsg.GetComponent<TextMesh>().text = "Follow Arrow on your head to move forward.";
        int counter = 2;
        while (counter > 0)
        {
            playerArrow.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerArrow.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            counter--;

        }

        JoyStickTutorial();
	}
	/// <summary>
	/// Starts the camera step. It shows the swipe hint, turns camera following and the forced path
	/// on, turns off the joystick, and starts SecondRotation to watch for the turn.
	/// </summary>
	void rotationMovement()
	{
		CameraMovementTutorial.SetActive(true);
		camFollow.enabled = true;
		CameraForcedPath.SetActive(true);
		Joystick.GetComponent<CNJoystick>().Disable();
		// setLoopClamp restarts the 1-second move from its start each time. setUseEstimatedTime
		// makes it run on real time, so it keeps going even if Time.timeScale is zero.
		LeanTween.moveLocalX(CameraMovementTutorial,164,1f).setLoopClamp().setUseEstimatedTime(true);
		StartCoroutine(SecondRotation());
	}
	/// <summary>
	/// Runs after the camera has turned. It waits 1 second before giving the joystick back, saves
	/// the movement flag, and keeps the message up until the counter reaches 3.
	/// </summary>
	IEnumerator endTutorial()
	{
		CameraMovementTutorial.SetActive(false);
		CameraForcedPath.SetActive(false);
		yield return new WaitForSeconds(1f);
		Joystick.GetComponent<CNJoystick>().Enable();
		StartCoroutine(AnimateText("Just move towards escape point."));
        PreferenceManager.setMovementtutorial();
        
        while (Constants.tutorialIncremental < 3)
        {
            yield return new WaitForEndOfFrame();
        }
        GAManager.Instance.LogDesignEvent("Tutorial:Step4");
        TutorialMsg.SetActive(false);
	

	}
	
	/// <summary>
	/// Runs every time the component is enabled, and starts at most one sequence. That is the first
	/// level that matches and whose saved flag is not 1. Levels other than 1 to 4, and finished
	/// ones, start nothing.
	/// </summary>
	void OnEnable()
    {
		if ((Constants.Selected_Level == 1) && (PreferenceManager.getMovementtutorial() != 1))
        {
            // Level 1 keeps camera following off during its joystick steps. Only rotationMovement
            // turns it back on.
            camFollow.enabled = false;
					TheJumpButton.SetActive(false);
					JoyStickTutorial();
        }
        else if ((Constants.Selected_Level == 2) && (PreferenceManager.getJumpTutorial() != 1))
        {
            jumpButtonTutorial();
        }
        else if ((Constants.Selected_Level == 3) && (PreferenceManager.getSneakTutorial() != 1))
        {
            sneakButtonTutorial();
        }
        else if ((Constants.Selected_Level == 4) && (PreferenceManager.getcarttutorial() != 1))
        {
            StartCoroutine(startguideForCart());
        }
        else
		{
        }

    }
	void LateUpdate () {
	}
	/// <summary>
	/// Counts enemies that are destroyed or at zero health, out of those tagged 2 seconds after
	/// start. The kick step goes to an enemy still standing. The loop ends when exactly three are
	/// down.
	/// </summary>
	IEnumerator CheckEnemyDeadCount()
	{
		// Enemies are collected once, 2 seconds in. Ones spawned later are not counted, and
		// destroyed ones compare equal to null, which is why the loop below counts null as down.
		yield return new WaitForSeconds(2.0f);
		GameObject[] Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);

		// The gun and firing stay off until two enemies are down, so the first two must be handled
		// with the hand and kick buttons.
		PlayerFiring firing = Player.GetComponent<PlayerFiring>();
		firing.enabled = false;
        PropSciFiGun.SetActive(false);
        bool enemyHit = false;
        while (true)
        {
			// EnemyCollide is set elsewhere and cleared here, so each hit is acted on once, even
			// though this loop runs every frame.
			if (AttackAnimationEventReciever.EnemyCollide == true)
			{
				enemyHit = true;
				AttackAnimationEventReciever.EnemyCollide = false;
			}
            int count = 0;
            foreach (GameObject obj in Enemies)
            {
				if (obj == null)
				{
					count++;
				}
				else if (obj.GetComponent<HealthController>().health <= 0)
				{
					count++;
				}
            }
			if (count == 0)
			{
				// With no enemy down yet, a hit shows the kick prompt and plays the punch reaction
				// on Enemies[0]. That object cannot be null here, because null would already have
				// been counted.
				if (enemyHit)
				{
					KickFightButton.SetActive(true);
					KickFightHand.SetActive(true);
					enemyHit = false;
					Enemies[0].GetComponent<Animator>().SetTrigger("StickPolicePunch");
				}

			}
			else if (count == 1)
			{
				// With one enemy down, a hit swaps the hand prompt for the kick prompt and plays
				// the kick reaction on the first enemy still standing.
				if (enemyHit)
				{                  
					HandFightButton.SetActive(false);
					KickFightButton.SetActive(true);
					KickFightHand.SetActive(true);
					enemyHit = false;
					System.Array.Find(Enemies, e => e != null && e.GetComponent<HealthController>().health > 0).GetComponent<Animator>().SetTrigger("StickPoliceKick");
				}

			}
			else if (count == 2)
			{
				KickFightButton.SetActive(false);
				// This branch repeats every frame while two are down. LastEnemy, the one still
				// standing, must be set here before FirmhandOnEnemy runs.
				LastEnemy = System.Array.Find(Enemies, e => e != null && e.GetComponent<HealthController>().health > 0);
				// Points the on-screen marker at the last enemy through camFollow's camera, and
				// gives back the gun and firing for the final kill.
				GuiObject.SetActive(true);
				ExampleGui exG = GuiObject.GetComponent<ExampleGui>();
				exG.enabled = true;
                exG.target = LastEnemy.transform;
                exG.camera = camFollow.gameObject.GetComponent<Camera>();
				PropSciFiGun.SetActive(true);
				firing.enabled = true;
				enemyHit = false;
			}
			else if (count == 3)
			{
				// Three down ends the loop and hides the marker. The other branches keep polling
				// every frame.
				GuiObject.SetActive(false);
				enemyHit = false;
				break;
			}
			yield return new WaitForEndOfFrame();
        }
      }
    /// <summary>
    /// For about one second of game time, keeps EnemyPointer 100 units to the left of LastEnemy's
    /// local x and at its local y. The pointer keeps its own z.
    /// </summary>
    IEnumerator FirmhandOnEnemy()
	{
		EnemyPointer.SetActive(true);
		
		float tm = 0;
		while(tm < 1)
		{
			EnemyPointer.transform.localPosition = new Vector3(LastEnemy.transform.localPosition.x-100,LastEnemy.transform.localPosition.y,EnemyPointer.transform.localPosition.z);

			tm += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Switches from moving to attacking. It logs Step3, shows a wobbling attack hint and message,
	/// and hides the joystick hint. The joystick is turned off so only the attack button is live.
	/// </summary>
	public void EnemyKillTutorial1()
	{
        GAManager.Instance.LogDesignEvent("Tutorial:Step3");
		AttackTutorial.SetActive(true);
		LeanTween.rotateZ(AttackTutorial,5,1f).setLoopClamp().setUseEstimatedTime(true);
		TutorialMsg.GetComponent<TextMesh>().text = "Tap on attack button to kill \n the guard.";
		JoystickTutorial.SetActive(false);
		Joystick.GetComponent<CNJoystick>().Disable();
		AttackButton.SetActive(true);
	}

	/// <summary>
	/// Cart version of the joystick step. It uses JoystickTutorial and moveRight_cart instead of
	/// the hand and block used on level 1.
	/// </summary>
	void joyStickTutorialForCart()
	{
		
		JoystickTutorial.SetActive(true);
		StartCoroutine(AnimateText("Use JoyStick to move forward."));
		LeanTween.moveLocalY(JoystickTutorial,-100,1).setLoopClamp().setUseEstimatedTime(true);
		Joystick.GetComponent<CNJoystick>().Enable();
		StartCoroutine(moveRight_cart());
	}

	/// <summary>
	/// First level-1 step. It shows the hand and the block over the joystick, turns on the joystick
	/// and the message, and starts moveRight, which waits on the counter.
	/// </summary>
	void JoyStickTutorial()
	{

		joystickHand2.SetActive(true);
		JoystickBlock.SetActive(true);
		StartCoroutine(AnimateText("Use JoyStick to move forward."));
		LeanTween.moveLocalY(joystickHand2,600,1).setLoopClamp().setUseEstimatedTime(true);
		Joystick.GetComponent<CNJoystick>().Enable();
		TutorialMsg.SetActive(true);
		StartCoroutine(moveRight());
	}

	/// <summary>
	/// Level 2 start. It shows the bobbing joystick hint, logs Tutorial2:Step1, and leaves the rest
	/// to jumpNow.
	/// </summary>
	void jumpButtonTutorial()
	{
		
		JoystickTutorial.SetActive(true);
		StartCoroutine(AnimateText("Use JoyStick to move forward."));
		LeanTween.moveLocalY(JoystickTutorial,-100,1).setLoopClamp().setUseEstimatedTime(true);
		Joystick.GetComponent<CNJoystick>().Enable();
        GAManager.Instance.LogDesignEvent("Tutorial2:Step1");
		StartCoroutine(jumpNow());
	}

	/// <summary>
	/// Level 2 steps, moved on by the counter reaching 5 through 8. At 5 the joystick goes off and
	/// the jump prompt shows. At 6 movement comes back and the flag is saved. At 7 nothing changes.
	/// At 8 the one-hand-jump prompt shows for 0.5 plus 2.5 seconds before the joystick is turned
	/// on again.
	/// </summary>
	IEnumerator jumpNow()
	{
        yield return new WaitForSeconds(1f);
        // The jump button is hidden one second after start and only comes back once the counter
        // reaches 5.
        TheJumpButton.SetActive(false);

        while (Constants.tutorialIncremental < 5)
        {
            yield return new WaitForEndOfFrame();
        }


        JoystickTutorial.SetActive(false);

        Joystick.GetComponent<CNJoystick>().Disable();
        GAManager.Instance.LogDesignEvent("Tutorial2:Step2");
		TheJumpButton.SetActive(true);
		yield return new WaitForSeconds(1f);
		AttackTutorial.SetActive(true);

		LeanTween.scaleX(AttackTutorial,0.7f,1.2f).setLoopClamp().setUseEstimatedTime(true);
		StartCoroutine(AnimateText("Tap on button to jump \n from hurdle."));
		TutorialMsg.SetActive(true);
		// GenericBlock stays up only while the jump press is awaited, from 5 until the counter
		// reaches 6.
		GenericBlock.SetActive(true);
        while (Constants.tutorialIncremental < 6)
        {
            yield return new WaitForEndOfFrame();
        }
        GenericBlock.SetActive(false);
		Joystick.GetComponent<CNJoystick>().Enable();
		AttackTutorial.SetActive(false);
        // The flag is saved here, before the one-hand-jump step, so leaving the level later still
        // skips this tutorial next time.
        PreferenceManager.setJumpTutorial();
		StartCoroutine(AnimateText("Great !\nNow move towards next hurdle."));
		TheJumpButton.SetActive(false);
        GAManager.Instance.LogDesignEvent("Tutorial2:Complete");
        Debug.Log("Tut: "+Constants.tutorialIncremental);
        while (Constants.tutorialIncremental < 7)
        {
            yield return new WaitForEndOfFrame();
        }
        Debug.Log("Tut: " + Constants.tutorialIncremental);

        while (Constants.tutorialIncremental < 8)
        {
            yield return new WaitForEndOfFrame();
        }
        Debug.Log("Tut: " + Constants.tutorialIncremental);

        Joystick.GetComponent<CNJoystick>().Disable();
        PreferenceManager.setJumpTutorial();
        StartCoroutine(AnimateText("Press Button for one hand jump"));
        TutorialMsg.SetActive(true);
        AttackTutorial.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        LeanTween.scaleX(AttackTutorial, 0.7f, 1.2f).setLoopClamp().setUseEstimatedTime(true);
        yield return new WaitForSeconds(2.5f);
        AttackTutorial.SetActive(false);
        Joystick.GetComponent<CNJoystick>().Enable();
    }

    /// <summary>
    /// Level 3 start. It shows the joystick hint toward the pipe, hides the jump button, logs
    /// Tutorial3:Step1, and hands over to sneakNow.
    /// </summary>
    public void sneakButtonTutorial()
    {
        JoystickTutorial.SetActive(true);
        StartCoroutine(AnimateText("Use JoyStick to move towards pipe."));
        TutorialMsg.SetActive(true);
        TheJumpButton.SetActive(false);
        LeanTween.moveLocalY(JoystickTutorial, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        GAManager.Instance.LogDesignEvent("Tutorial3:Step1");

        StartCoroutine(sneakNow());
    }

    /// <summary>
    /// Level 3 steps on counter values 9 through 12. At 9 the joystick is off and the sneak button
    /// is prompted, with the button shown 1 second later. At 10 the player moves through the pipe.
    /// At 11 the joystick is off again for the sneak-out press. At 12 the flag is saved and the
    /// message is hidden 5 seconds later.
    /// </summary>
    IEnumerator sneakNow()
    {

        while (Constants.tutorialIncremental < 9)
        {
            yield return new WaitForEndOfFrame();
        }

        JoystickTutorial.SetActive(false);
        StartCoroutine(AnimateText("Press Button to Sneak."));
        AttackTutorial.SetActive(true);
        LeanTween.scaleX(AttackTutorial, 0.7f, 1.2f).setLoopClamp().setUseEstimatedTime(true);
        Joystick.GetComponent<CNJoystick>().Disable();
        GAManager.Instance.LogDesignEvent("Tutorial3:Step2");
        yield return new WaitForSeconds(1f);
        TheJumpButton.SetActive(true);
        while (Constants.tutorialIncremental < 10)
        {
            yield return new WaitForEndOfFrame();
        }
        Joystick.GetComponent<CNJoystick>().Enable();
        StartCoroutine(AnimateText("Use joystick to move forward through pipe."));
        AttackTutorial.SetActive(false);
        JoystickTutorial.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        GAManager.Instance.LogDesignEvent("Tutorial3:Step3");

        while (Constants.tutorialIncremental < 11)
        {
            yield return new WaitForEndOfFrame();
        }

        JoystickTutorial.SetActive(false);
        StartCoroutine(AnimateText("Press button to seak out."));
        Joystick.GetComponent<CNJoystick>().Disable();
        AttackTutorial.SetActive(true);
        LeanTween.scaleX(AttackTutorial, 0.7f, 1.2f).setLoopClamp().setUseEstimatedTime(true);
        while (Constants.tutorialIncremental < 12)
        {
            yield return new WaitForEndOfFrame();
        }
        Joystick.GetComponent<CNJoystick>().Enable();
        GAManager.Instance.LogDesignEvent("Tutorial3:Complete");
        AttackTutorial.SetActive(false);
        StartCoroutine(AnimateText("Excellent Soldier!\n Now go towards checkpoint."));
        JoystickTutorial.SetActive(false);
        LeanTween.moveLocalY(JoystickTutorial, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        // Saving the flag at the final step means OnEnable only skips level 3 once the player has
        // sneaked out.
        PreferenceManager.setSneakTutorial();
        yield return new WaitForSeconds(5f);
        TutorialMsg.SetActive(false);
    }

	
	
	
	/// <summary>
	/// Polls the camera every frame. localRotation.y is a quaternion component, not an angle, and
	/// for a pure yaw 0.5 means sin(θ/2) = 0.5, so about 60 degrees. Only a turn in the positive
	/// direction counts here.
	/// </summary>
	public IEnumerator SecondRotation()
	{
        

		while(true)
		{
			Debug.Log("Rotation:"+Camera.transform.rotation.y);
			if(Camera.transform.localRotation.y>0.5f){
				CameraMovementTutorial.SetActive(false);
				camFollow.enabled = false;
				StartCoroutine(endTutorial());
				break;
			}
			yield return new WaitForEndOfFrame();
		}
	}
	/// <summary>
	/// Same check as SecondRotation, but it uses the absolute value, so a turn of about 60 degrees
	/// either way ends it. It then gives back the joystick and hides the message.
	/// </summary>
	public IEnumerator RotationTut()
	{
		while(true)
		{

			if(Mathf.Abs(Camera.transform.localRotation.y)>0.5f){
				CameraMovementTutorial.SetActive(false);
				Joystick.GetComponent<CNJoystick>().Enable();
				TutorialMsg.gameObject.SetActive(false);
				break;
			}
			yield return new WaitForEndOfFrame();
		}
	}
	/// <summary>
	/// Waits for the counter to reach 2, then freezes the golf cart's Rigidbody in every position
	/// and rotation axis before showing the left-turn step. This needs an object tagged
	/// PlayerGolfCart.
	/// </summary>
	IEnumerator moveRight_cart()
	{
		while(Constants.tutorialIncremental<2)
		{
			yield return new WaitForEndOfFrame();
		}

		GameObject.FindGameObjectWithTag("PlayerGolfCart").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		JoystickTutorial.SetActive(false);
		TutorialMsg.SetActive(false);
		StartCoroutine(moveLeft_cart());
	}
	/// <summary>
	/// Level 1 steps on counter values 1 through 4. At 1 depthReturn is restored and the left hint
	/// shows. At 2 the player is praised. At 3 the right hint shows. At 4 the movement flag is
	/// saved and Tutorial1:Complete is logged.
	/// </summary>
	IEnumerator moveRight()
	{
        TheJumpButton.SetActive(false);
		while(Constants.tutorialIncremental<1)
		{
			yield return new WaitForEndOfFrame();
		}
        depthReturn.ReturnDepth();
		joystickHand2.SetActive(false);
		JoystickBlock.SetActive(false);
		JoystickTutorial_left.SetActive(true);
		LeanTween.moveLocalX(JoystickTutorial_left,-300,1).setLoopClamp().setUseEstimatedTime(true);
		StartCoroutine(AnimateText("Move JoyStick left to move left side."));
		Debug.LogError("lOG:"+Constants.tutorialIncremental);
		while(Constants.tutorialIncremental<2)
		{
			yield return new WaitForEndOfFrame();
		}
		Debug.LogError("lOG:"+Constants.tutorialIncremental);
		
		StartCoroutine(AnimateText("Great! Now move forward soldier."));
		JoystickTutorial_left.SetActive(false);

		while(Constants.tutorialIncremental<3)
		{
			yield return new WaitForEndOfFrame();
		}
		Debug.LogError("lOG:"+Constants.tutorialIncremental);
		StartCoroutine(AnimateText("Move JoyStick right to move right side."));
		JoystickTutorial_right.SetActive(true);
		LeanTween.moveLocalX(JoystickTutorial_right,-270,1).setLoopClamp().setUseEstimatedTime(true);
		
		while(Constants.tutorialIncremental<4)
		{
			yield return new WaitForEndOfFrame();
		}
		
		JoystickTutorial_right.SetActive(false);
		StartCoroutine(AnimateText("Brilliant! Now move towards checkpost."));
			PreferenceManager.setMovementtutorial();
        GAManager.Instance.LogDesignEvent("Tutorial1:Complete");
	}
	
	/// <summary>
	/// Shows the left hint, then after 1 second frees the cart so the player can steer. Once the
	/// counter reaches 3 it freezes the cart again, shows the cart button and hand, and sets
	/// tutorialforCartdrive.
	/// </summary>
	IEnumerator moveLeft_cart()
	{
		JoystickTutorial_left.SetActive(true);
		yield return new WaitForSeconds(1f);

		StartCoroutine(AnimateText("Move JoyStick left to move left side."));
		// The target is read once, 60 units left and 40 up in world space from where the hint
		// stands now. The loop keeps replaying that same path.
		LeanTween.move(JoystickTutorial_left,new Vector3(JoystickTutorial_left.transform.position.x-60,JoystickTutorial_left.transform.position.y+40,JoystickTutorial_left.transform.position.z),1f).setLoopClamp().setUseEstimatedTime(true);
		GameObject.FindGameObjectWithTag("PlayerGolfCart").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

		while(Constants.tutorialIncremental<3)
		{
			yield return new WaitForEndOfFrame();
		}
		GameObject.FindGameObjectWithTag("PlayerGolfCart").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		JoystickTutorial_left.SetActive(false);
		TutorialMsg.SetActive(false);
		GolfCartbtn.SetActive(true);
		GolfCartHand.SetActive(true);




		Constants.tutorialforCartdrive = true;
	}

	/// <summary>
	/// Hides the forward hint and, after 0.5 seconds, shows the right hint bobbing left.
	/// </summary>
	IEnumerator moveLeft()
	{
		JoystickTutorial.SetActive(false);
		yield return new WaitForSeconds(0.5f);

		JoystickTutorial_right.SetActive(true);
		StartCoroutine(AnimateText("Move JoyStick right to move right side."));
		LeanTween.moveLocalX(JoystickTutorial_right,-270,1).setLoopClamp().setUseEstimatedTime(true);
	}
	/// <summary>
	/// After 1 second shows the left hint. Once the counter reaches 2 it logs Tutorial:Step4, hides
	/// the hint and the message, and goes on to swipe.
	/// </summary>
	IEnumerator rotation()
	{
		yield return new WaitForSeconds(1f);
		JoystickTutorial_left.SetActive(true);
		StartCoroutine(AnimateText("Move JoyStick left to move left side."));
		LeanTween.moveLocalX(JoystickTutorial_left,-300,1).setLoopClamp().setUseEstimatedTime(true);
		
		while(Constants.tutorialIncremental<2)
		{
			yield return new WaitForEndOfFrame();
		}
        GAManager.Instance.LogDesignEvent("Tutorial:Step4");

		JoystickTutorial_left.SetActive(false);
		
		TutorialMsg.SetActive(false);
		StartCoroutine(swipe());
	}
	
	/// <summary>
	/// A zero-second wait still puts off the rest by a frame. It then deactivates the whole
	/// joystick object, not just its component, types the swipe prompt, and starts
	/// rotationMovement.
	/// </summary>
	IEnumerator swipe()
	{
		yield return new WaitForSeconds(0f);
		this.Joystick.SetActive(false);
		StartCoroutine(AnimateText("Swipe your finger to rotate the camera."));
		LeanTween.moveLocalY(JoystickTutorial_left,-100,1).setLoopClamp().setUseEstimatedTime(true);
        GAManager.Instance.LogDesignEvent("Tutorial:Step3");

		JoystickTutorial_left.SetActive(false);

		TutorialMsg.SetActive(false);
		rotationMovement();

	}
	
	
	
	
	/// <summary>
	/// Shows the jump button and a wobbling jump hint with its message. JumpTutorialEnd hides the
	/// hint and the message but leaves the button on.
	/// </summary>
	public void JumpTutorial()
	{
        LeanTween.rotateZ(JumpTut, 5, 1f).setLoopClamp().setUseEstimatedTime(true);
        JumpButton.SetActive(true);
        TutorialMsg.gameObject.SetActive(true);
		StartCoroutine(AnimateText("Tap on Jump Button \n to Jump."));
	    JumpTut.SetActive(true);
	}

    public void JumpTutorialEnd()
    {
        TutorialMsg.gameObject.SetActive(false);
        JumpTut.SetActive(false);
    }

	/// <summary>
	/// Typewriter effect that adds one character every 0.03 seconds. For example, "Great! Now move
	/// forward soldier." has 32 characters and takes about 0.96 seconds. An empty string leaves the
	/// text unchanged. Nothing stops an earlier call, so overlapping calls overwrite each other's
	/// text on every step.
	/// </summary>
	IEnumerator AnimateText(string strComplete)
	{
		int i = 0;
		string str = string.Empty;
		while (i < strComplete.Length)
		{
			str += strComplete[i++];
            TutorialMsg.GetComponent<TextMesh>().text = str;
			yield return new WaitForSeconds(0.03f);
		}
		// This final wait changes no text. It only makes the coroutine end 2 seconds after typing.
		yield return new WaitForSeconds(2f);
	}
}
