/*
 * Drives a player character from an on-screen joystick and UI buttons. Each frame Update reads the
 * stick and drops small input. It then either steers the ladder-climb Animator flags or turns the
 * player toward the camera-relative input through a restartable coroutine. It also sets run or
 * idle animation, footstep audio and camera-follow state. Button handlers mostly set Animator
 * triggers, bools and integers; attack handlers raise isAttacking, which makes Update skip
 * movement until an end handler clears it. Golf cart methods move the player under the cart and
 * back, and Update holds the seat position while riding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Controller3DExample : MonoBehaviour
{

    /// <summary>
    /// Used as the t of Quaternion.Lerp in RotateCoroutine, which clamps t to 0..1. The default of
    /// 2 therefore snaps to the target in one frame, while crawl sets 0.01 and the stand-up paths
    /// set 0.2 for gradual turns.
    /// </summary>
    public float ROTATE_SPEED = 2f;
    public float movementSpeed = 5.0f;
    /// <summary>
    /// Compared with the length of (h, 0, v) after the dead zone. For example (0.8, 0, 0.8) has
    /// length about 1.13 and counts as running, while (0, 0, 1) is exactly 1 and does not.
    /// </summary>
    public float runThreshold = 1.0f;
    public bool isSneak;
    public GameObject guiding_arrow;



    #region Public Variables
    public GameObject CameraPivot;
    public GameObject CameraAngle;
    public AudioSource footsteps;
    public Vector3 gravity;
    public CNAbstractController MovementJoystick;
    public GameObject HandAnim;
    public CNJoystick playerjoystick;
    #endregion

    #region Private Variables
    CharacterController _characterController;
    /// <summary>
    /// Set from Camera.main in Start; CommonMovementMethod turns stick input into world space
    /// through it, so pushing up moves away from the camera.
    /// </summary>
    public Transform _mainCameraTransform;
    Transform _transformCache;
    Transform _playerTransform;
    /// <summary>
    /// Incremented on each stab press and reset to zero once the stab attack is started.
    /// </summary>
    int no_of_taps;
    /// <summary>
    /// True while seated in the golf cart; setparent sets it and getOutFromCart_E clears it. While
    /// it is true, Update only pins the local position.
    /// </summary>
    bool is_inCart;
    /// <summary>
    /// Local offset of the seat under the cart object, applied in setparent and again every frame
    /// in Update while riding.
    /// </summary>
    Vector3 player_pos;
    #endregion

    #region Player Control Variables
    private int AttackID = 1;
    public Animator playerAnim;
    public Transform characterControllerCenterSource;
    public Vector3 centerFixOffset;
    public bool isDead;
    public Transform ClimbDownPoint;
    public GameObject capsuleC;
    public bool is_sink_in_hand = false;
    public tk2dUIProgressBar SuperMoveBar;
    public Follow CameraFollowObject;
    public GameObject follow;
    #endregion

    public bool CanTakeSelfiOrPic;
    public GameObject PicCam;
    public GameObject sneakButton;
    public GameObject jumpButton;
    public GameObject crawlButton;
    public GameObject pelvisCollider;
    /// <summary>
    /// Compared with vertical input each frame: isChange ends up true only when the signs of pValue
    /// and v differ, counting zero as its own sign.
    /// </summary>
    public float pValue;
    public bool isChange;
    /// <summary>
    /// Raised on the first jump in level 2 and read elsewhere through the static.
    /// </summary>
    public static bool readyForHandJump;
    bool isTrigger;
    /// <summary>
    /// Counted only while Constants.Selected_Level is 2.
    /// </summary>
    public int noOfJumps;

    // Use this for initialization
    void Awake()
    {
        isUp = false;

        if (HandAnim != null)
        {
            // Slides the hand hint 100 units along local X over half a second and back, looping
            // without end; estimated time lets it keep moving regardless of Time.timeScale.
            LeanTween.moveLocalX(HandAnim, -100, 0.5f).setLoopPingPong().setUseEstimatedTime(true);
        }

        // Converts the equipped item number to a zero-based index; a promo retry with discount
        // info replaces it with that weapon's id minus one.
        int _selectionPreviously = PreferenceManager.getItemEquipped() - 1;

        if (Constants.retryWithPromoTank && Constants.discountedWeaponInfo != null)
        {
            _selectionPreviously = Constants.discountedWeaponInfo.id - 1;
        }
    }

    // Use this for initialization

    void Start()
    {
        // Clears sneak here and crawl on CheckCollide so each scene starts standing.
        isSneak = false;

        GetComponent<CheckCollide>().isCrawl = false;


        player_pos = new Vector3(-0.334f, 0.0f, 0.374f);
        _characterController = GetComponent<CharacterController>();
        // Camera.main needs a camera tagged MainCamera to exist when Start runs.
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _transformCache = GetComponent<Transform>();
        _playerTransform = transform;

    }

    void setTriggerTrue()
    {
        isTrigger = true;
    }

    void setTriggerFalse()
    {
        isTrigger = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (!is_inCart)
        {
            // An attack or death returns before any input is read. This also skips the footstep,
            // animation and below-ground updates until the attack end handler clears isAttacking.
            if (isAttacking || isDead)
            {
                return;
            }

            float h = MovementJoystick.GetAxis("Horizontal");
            float v = MovementJoystick.GetAxis("Vertical");


            // Follow is switched on at the start of each frame and switched off in the idle branch
            // below, so the camera follows only while the player runs.
            CameraFollowObject.State = Follow.ObjecState.ENABLED;

            // StopPlayerAnim sets this flag and ReLivePlayerAnim clears it; while it is set, the
            // stick reads as centered.
            if (JamJoystick)
            {
                h = 0;
                v = 0;
            }

            // Input is zeroed only when both axes are under 0.2. For example (0.15, 0.3) passes
            // through unchanged.
            if(Math.Abs(h) < 0.2 && Math.Abs(v) < 0.2)
            {
                h = 0;
                v = 0;
            }

            Vector3 inputMovement = new Vector3(h, 0.0f, v);


            if(pValue > 0 && v>0 ){

                isChange = false;

            }

            else if(pValue <0 && v<0)
            {
                isChange = false;

            }

            else if (pValue == 0 && v == 0)
            {
                isChange = false;
            }

            else{

                isChange = true;

            }

            // On a ladder the stick controls the climb direction only and never rotates the
            // player.
            if (playerAnim.GetBool("ClimbLadderUp"))
            {
                // With the stick released on the ladder, the direction flags clear and gravity
                // goes off, so the player hangs in place.
                if (v == 0)
                {
                    playerAnim.SetBool("ladderChange", false);
                    playerAnim.SetBool("ladderUp", false);
                    playerAnim.SetBool("ladderDown", false);
                    GetComponent<Rigidbody>().useGravity = false;

                }

                // Direction flags are rewritten only when v's sign differs from pValue. For
                // example, pValue 1 with v -0.5 sets ladderDown.
                if (isChange)
                {

                    if (v< 0)
                    {
                        playerAnim.SetBool("ladderUp", false);
                        playerAnim.SetBool("ladderDown", true);
                    }
                    else if (v > 0)
                    {
                        playerAnim.SetBool("ladderUp", true);
                        playerAnim.SetBool("ladderDown", false);
                    }

                    isChange = false;

                }

            }
            else
            {
                CommonMovementMethod(inputMovement);
            }



            // Footsteps and the run state use the same threshold, so sound and animation switch
            // together.
            if (inputMovement.magnitude > runThreshold)
            {
                // The clip is started only when it is not already playing, so holding the stick
                // does not restart it every frame.
                if (!footsteps.isPlaying)
                {
                    footsteps.Play();
                    footsteps.loop = true;
                }
                playerAnim.SetInteger("State", 1);

            }
            else
            {
                footsteps.Stop();
                playerAnim.SetInteger("State", 0);
                CameraFollowObject.State = Follow.ObjecState.DISABLED;
            }

            // Translate is written only when interval is a multiple of 10. The value is the planar
            // stick length, with lengths above 0 and below 0.4 snapped to 0, then times 6. For
            // example, (0.3, 0, 0.3) gives about 0.42 and so 2.55.
            if(interval % 10 == 0)
            {
                float value = (Mathf.Abs(inputMovement.z) > Mathf.Abs(inputMovement.x)) ? Mathf.Abs(inputMovement.z) : Mathf.Abs(inputMovement.x);
                value = Mathf.Sqrt(inputMovement.z * inputMovement.z + inputMovement.x * inputMovement.x);
                if (value > 0 && value < 0.4f)
                {
                    value = 0;
                }
                playerAnim.SetFloat("Translate", value * 6);
            }

            // Moves the player back to ground level along its local up axis. For example, a y of
            // -0.3 gives a move of 0.3.
            if (transform.position.y < 0f)
            {
                transform.Translate(0.0f, -transform.position.y, 0.0f);
            }
        }
        else
        {
            // Resetting the local position every frame keeps the player seated as the cart moves
            // under it.
            gameObject.transform.localPosition = player_pos;
        }
    }

    private int interval = 0;
    //Move player to disired position through event driven method
    private void MoveWithEvent(Vector3 inputMovement)
    {
        // Maps 2D input (x, y) onto the ground plane as (x, 0, y) before the shared movement step.
        Vector3 groundMovement = new Vector3(inputMovement.x, 0f, inputMovement.y);
        CommonMovementMethod(groundMovement);
    }

    //Move to position specified by the input movement Vector of 3
    public bool isAttacking;
    /// <summary>
    /// The camera direction is flattened to y = 0 before Normalize, so a downward-pitched camera
    /// still gives a full-length ground direction. Zero input stays zero, and the rotation
    /// coroutine then stops at once.
    /// </summary>
    private void CommonMovementMethod(Vector3 movement)
    {
        movement = _mainCameraTransform.TransformDirection(movement);
        movement.y = 0;
        movement.Normalize();

        //if player direction is different from input mive direction'
        //then we need to rotate player

        FaceDirection(movement);
    }


    /// <summary>
    /// Stopping by name before starting by name keeps a single rotation coroutine running;
    /// StopCoroutine with a string only stops coroutines started with that string.
    /// </summary>
    public void FaceDirection(Vector3 direction)
    {
        StopCoroutine("RotateCoroutine");
        StartCoroutine("RotateCoroutine", direction);
    }

    /// <summary>
    /// The do-while turns at least one frame. For unit vectors, a squared distance of 0.2 equals a
    /// cosine of 0.9, so turning stops once forward is within about 26 degrees of the target.
    /// </summary>
    IEnumerator RotateCoroutine(Vector3 direction)
    {
        if (direction == Vector3.zero)
        {
            yield break;
        }
        Quaternion lookRotation = Quaternion.LookRotation(direction);
        do
        {
            _playerTransform.rotation =
                Quaternion.Lerp(_playerTransform.rotation, lookRotation, ROTATE_SPEED);
            yield return null;
        }

        while ((direction - _playerTransform.forward).sqrMagnitude > 0.2f);
    }

    float stepper = 0f;

    /// <summary>
    /// The picture camera's viewport starts shifted to x = -0.3. Each frame it lerps toward 0 with
    /// a t that grows by deltaTime, so the slide-in lasts about one second.
    /// </summary>
    IEnumerator TweenCamera()
    {
        stepper = 0f;
        Camera cam = PicCam.GetComponent<Camera>();
        cam.rect = new Rect(-0.3f, cam.rect.y, cam.rect.width, cam.rect.height);
        PicCam.SetActive(true);
        
        while (stepper <= 1f)
        {
            cam.rect = new Rect(Mathf.Lerp(cam.rect.x, 0, stepper), cam.rect.y, cam.rect.width, cam.rect.height);
            stepper += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
	}




    #region Inputs

   

    /// <summary>
    /// The selfie camera is set up only when CanTakeSelfiOrPic is true. Every call then starts
    /// attack type 3, schedules EnableButtons a second later, drains the super move bar and
    /// disables the joystick.
    /// </summary>
    public void OnSuperMoveStart()
    {
       
        GameObject Direction = GameObject.FindGameObjectWithTag("selfieDirection");

        if (CanTakeSelfiOrPic)
        {
           
            GameObject handAnimObject = GameObject.FindGameObjectWithTag("HandAnim");

            if(handAnimObject)
            {
                handAnimObject.SetActive(false);
                ScaleAnimation anim = handAnimObject.GetComponentInParent<ScaleAnimation>();
                anim.enabled = false;
            }


            Camera cameraS = CameraPivot.GetComponentInChildren<Camera>();
            SmoothFollow smooth = cameraS.GetComponent<SmoothFollow>();

            smooth.distance = 1.96f;
            smooth.height = 1.16f;
            smooth.isGolfCart = false;
            smooth.enabled = true;

            if (Direction != null)
            {

                Debug.LogError(transform.localEulerAngles.x + " .... " + transform.localEulerAngles.y + " .... " + transform.localEulerAngles.z + " .... ");
                gameObject.GetComponent<LookAtStickMAn>().enabled = true;
                Debug.LogError(transform.localEulerAngles.x + " .... " + transform.localEulerAngles.y + " .... " + transform.localEulerAngles.z + " .... ");
            }
            StartCoroutine(TweenCamera());
            playerjoystick.gameObject.SetActive(false);
            GameObject.FindGameObjectWithTag("checkPt").SetActive(false);
        }

        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 3);
        // EnableButtons calls OnSuperMoveEnd, so the super move's attack lock lasts one second.
        Invoke("EnableButtons",1.0f);
        StartCoroutine(EnableSuperMove());
        playerjoystick.enabled = false;
        HandAnim.SetActive(false);
    }

    /// <summary>
    /// The joystick is re-enabled only if its object is still active; the selfie path deactivates
    /// it, so there it stays off.
    /// </summary>
    public void EnableButtons()
    {
        OnSuperMoveEnd();
        if (playerjoystick.gameObject.activeSelf)
        {
            playerjoystick.enabled = true;
       }
    }
    public void OnSuperMoveEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0f);
    }

    /// <summary>
    /// Constants.PushButtonPressed stays true for two seconds after each push.
    /// </summary>
    public void OnPush()
    {
		playerAnim.SetTrigger("Push");
        Constants.PushButtonPressed = true;
        Invoke("OnPushEnd", 2f);
    }

    public void OnPushEnd()
    {
        Constants.PushButtonPressed =  false;
    }

    public void OnPullEnd()
    {
        Constants.PullButtonPressed = false;
    }

    /// <summary>
    /// The NavMeshAgent is disabled so it does not move the transform while LeanTween raises the
    /// player 0.5 units over three seconds.
    /// </summary>
    public void OnClimb()
    {
        GetComponent<NavMeshAgent>().enabled = false;
        playerjoystick.enabled = false;

        playerAnim.SetTrigger("Climb");
        LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y + 0.5f, 3f);
        StartCoroutine(climbforward());
    }


    /// <summary>
    /// The first wait matches the three-second rise in OnClimb. Then the player turns to
    /// ClimbDownPoint's yaw over half a second and moves there over one second. The joystick comes
    /// back as that move starts, not when it ends.
    /// </summary>
    public IEnumerator climbforward()
    {
        yield return new WaitForSeconds(3.0f);


        LeanTween.rotateY(gameObject, ClimbDownPoint.rotation.eulerAngles.y, 0.5f);
        yield return new WaitForSeconds(0.5f);
        LeanTween.move(gameObject, ClimbDownPoint.position, 1f);



        playerjoystick.enabled = true;
    }

    public void OnWrench()
    {
		playerAnim.SetTrigger("Wrench");
    }

    public void OnFile()
    {
        // Filing only works inside the door collider while file cuts remain.
        if(Constants.InDoorCollider && Constants.FileCutRemains > 0)
        {
            playerAnim.SetTrigger("File");
        }
    }

    public void HitWithRod()
    {
		playerAnim.SetTrigger("Rod");
    }

    public void OnJump()
    {
      
        playerAnim.SetTrigger("Jump");
        // Needs an object tagged CameraTutorial with a tutorialScripts component.
        GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().JumpTutorialEnd();
    }

    public void HitWithHammer()
    {
		playerAnim.SetTrigger("Hammer");
    }

    /// <summary>
    /// After three seconds the door's Rigidbody constraints are cleared so physics can move it.
    /// Then the card or key button is hidden, depending on which one is equipped.
    /// </summary>
    IEnumerator DoorUnlocked(GameObject DoorToUnlocK)
    {
        yield return new WaitForSeconds(3f);

        DoorToUnlocK.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        if (Constants.CardEquiped)
        {
            GameObject.FindGameObjectWithTag("CardButton_main").SetActive(false);
        }
        else
        {
            GameObject.FindGameObjectWithTag("KeyButton").SetActive(false);
        }

        Constants.firsttimedoorunlocked = true;
    }

    //GOlf Cart Methods


    public void LetMeDriveGolfCart()
    {
        playerjoystick.gameObject.SetActive(false);
    }

    public void GetOutFromtheCart()
    {
        gameObject.GetComponent<Animator>().SetBool("PlayerDriving", false);
        CameraAngle.GetComponent<SmoothFollow>().target = GameObject.FindGameObjectWithTag("smoothFollowCam").transform;
    }

    /// <summary>
    /// Clearing is_inCart first stops Update from pinning the seat position. The player is then
    /// placed at drivePt facing yaw 90 with its colliders on again, and the camera reset is delayed
    /// to stopCam.
    /// </summary>
    public void getOutFromCart_E()
    {
        is_inCart = false;
        Constants.is_inCart = false;

        GameObject current_location = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
        gameObject.transform.parent = current_location.transform; 

        Vector3 playe_pos = GameObject.FindGameObjectWithTag("drivePt").transform.position;
        gameObject.transform.position = playe_pos;
        Vector3 rot = new Vector3(0f, 90f, 0f);

        gameObject.transform.rotation = Quaternion.Euler(rot);

        Collider[] cols = gameObject.GetComponents<Collider>();

        foreach (Collider col in cols)
        {
            col.enabled = true;
        }

        CameraAngle.GetComponent<Camera>().fieldOfView=60f;
        guiding_arrow.transform.localPosition = new Vector3(0,2.59f,0.0f);
        StartCoroutine(stopCam());
    }

    /// <summary>
    /// The 0.1-second wait lets the frame finish before SmoothFollow is turned off and the camera
    /// is set to a fixed offset. If the cart touched the escape, the NavMeshAgent walks the player
    /// to the escape checkpoint.
    /// </summary>
    IEnumerator stopCam()
    {
        yield return new WaitForSeconds(0.1f);
        CameraAngle.GetComponent<SmoothFollow>().enabled = false;
        CameraAngle.transform.localPosition = new Vector3(0f, 3.74f, -5.19f);
        Vector3 rot = new Vector3(14.75f, 90f, 0f);
        CameraAngle.transform.rotation = Quaternion.Euler(rot);

        if (Constants.is_cart_touched_escape)
        {
            gameObject.GetComponent<NavMeshAgent>().destination = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT).transform.position;
            gameObject.GetComponent<Animator>().SetBool("movingForTakeSelfie",true);
        }

        playerjoystick.gameObject.SetActive(true);
    }

    public void enableDriving_E()
    {
        // setparent runs 0.05 seconds later rather than at once.
        Invoke("setparent", 0.05f);
    }
    /// <summary>
    /// Mirrors getOutFromCart_E: it places the player under the cart at the seat offset, raises the
    /// field of view to 77 and points SmoothFollow at the cart camera position.
    /// </summary>
    void setparent()
    {
        is_inCart = true;
        GameObject current_location = GameObject.FindGameObjectWithTag("PlayerGolfCart");
        gameObject.transform.parent = current_location.transform; 

        gameObject.transform.localPosition = player_pos;
        guiding_arrow.transform.localPosition = new Vector3(0.51f, 3.88f, -1.98f);
        Constants.is_inCart = true;
        CameraAngle.GetComponent<Camera>().fieldOfView = 77f;
        CameraAngle.GetComponent<SmoothFollow>().enabled = true;
        CameraAngle.GetComponent<SmoothFollow>().target = GameObject.FindGameObjectWithTag("GolfCamPosition").transform;
        playerjoystick.gameObject.SetActive(true);
    }

    public void OnJumpStart()
    {
        // While crawling outside a crawl zone, the press only stands the player up and returns
        // without jumping. The same check opens the other climb, rope and sneak handlers.
        if (playerAnim.GetBool("Crawl") && GetComponent<CheckCollide>().isCrawl == false )
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            jumpButton.SetActive(true);
            return;
        }

     

        playerAnim.SetTrigger("Jump");

        // Only the first jump in level 2 sets the tutorial flags, because later jumps make
        // noOfJumps 2 or more.
        if(Constants.Selected_Level == 2)
        {
            noOfJumps++;
            if (noOfJumps == 1)
            {
                tutorialScripts.jumpCrossed = true;
                readyForHandJump = true;
            }

        }
    }

    public void OnHandJumpStart()
    {
        if (playerAnim.GetBool("Crawl") && GetComponent<CheckCollide>().isCrawl == false)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            return;
        }

        // CheckCollide.rightHandAnim picks the right-hand animation; otherwise the default hand
        // jump plays.
        if(GetComponent<CheckCollide>().rightHandAnim)
            playerAnim.SetTrigger("RightHandJump");
        else
        playerAnim.SetTrigger("HandJump");
    }

    bool isUp;
    public void OnLadderUp()
    {
        if (playerAnim.GetBool("Crawl") && GetComponent<CheckCollide>().isCrawl == false)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            return;
        }

        // Pressing toggles: on the ladder it leaves it, and off the ladder it starts climbing.
        if (playerAnim.GetBool("ClimbLadderUp"))
        {
            playerAnim.SetBool("ClimbLadderUp", false);
            // Gravity, switched off while the stick rested on the ladder, comes back on leaving it.
            GetComponent<Rigidbody>().useGravity = true;
        }
        else
        {
            GameObject current = GameObject.FindGameObjectWithTag("ladderCollider");
            playerAnim.SetBool("ClimbLadderUp", true);
            isUp = true;
        }
    }

    public void OnRopeBalance()
    {
        if (playerAnim.GetBool("Crawl") && GetComponent<CheckCollide>().isCrawl == false)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            return;
        }

        playerAnim.SetBool("ropeBalance", true);
        isUp = true;
    }

    public void OnRopeUp()
    {
        Debug.LogError("climbing");
        if (playerAnim.GetBool("Crawl") && GetComponent<CheckCollide>().isCrawl == false)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            return;
        }

        // Ropes share the ladderCollider tag, and the rope is turned toward the player before the
        // climb starts.
        GameObject ropeCollider = GameObject.FindGameObjectWithTag("ladderCollider");

        if (ropeCollider != null)
        {
            ropeCollider.GetComponent<RopeCollider>().lookAt(gameObject);
        }
       
        playerAnim.SetBool("RopeClimbUp", true);
    }

    public void OnObjectClimbStart()
    {
        if (playerAnim.GetBool("Crawl") && GetComponent<CheckCollide>().isCrawl == false)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            return;
        }
        playerAnim.SetTrigger("ClimbOnObject");
    }

    public void OnObjectSneakStart()
    {
        CapsuleCollider cpCollider = capsuleC.GetComponent<CapsuleCollider>();

        // Level 3 tutorial progress: a step below 10 jumps to 10 and marks sneak-out ready, a step
        // of 11 or more becomes 12, and a step of exactly 10 is left unchanged.
        if(Constants.Selected_Level == 3 && Constants.tutorialIncremental < 10)
        {
            Constants.tutorialIncremental = 10;
            incrementTutorial.ReadySneakOut = true;
        }
        else if ( Constants.Selected_Level == 3 && Constants.tutorialIncremental >= 11)
        {
            Constants.tutorialIncremental = 12;
        }

        if (playerAnim.GetBool("Crawl") && GetComponent<CheckCollide>().isCrawl == false)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            return;
        }

        // Entering sneak plays the animation at 1.75 speed, lowers the follow target to y = -1 and
        // shortens the capsule to 2.34. Leaving reverses this, but only when CheckCollide.isSneak
        // is false.
        if (isSneak == false)
        {
            playerAnim.SetBool("sneak", true);
            isSneak = true;
            playerAnim.speed = 1.75f;
            follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, -1, follow.transform.localPosition.z);
            cpCollider.height = 2.34f;
        }
        else if (isSneak == true && GetComponent<CheckCollide>().isSneak == false)
        {
            playerAnim.SetBool("sneak", false);
            follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1, follow.transform.localPosition.z);
            cpCollider.enabled = true;
            isSneak = false;
            sneakButton.SetActive(false);
            jumpButton.SetActive(true);
            cpCollider.height = 9.54f;
            playerAnim.speed = 1f;
        }
    }

    public void OnObjectCrawlStart()
    {
        // Inside a crawl zone the player crawls at double animation speed with slow turns (0.01).
        // Otherwise crawl ends, and the jump button shows again while the crawl button is hidden.
        if (GetComponent<CheckCollide>().isCrawl == true)
        {
            ROTATE_SPEED = 0.01f;
            playerAnim.SetBool("Crawl", true);
            playerAnim.speed = 2f;
        }
        else
        {

            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            jumpButton.SetActive(true);
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
        }
    }

    public void OnRopeClimbStart()
    {

        if (playerAnim.GetBool("Crawl") && GetComponent<CheckCollide>().isCrawl == false)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1f;
            return;
        }

        GameObject ropeCollider = GameObject.FindGameObjectWithTag("ladderCollider");

        if (ropeCollider != null)
        {
            ropeCollider.GetComponent<RopeCollider>().lookAt(gameObject);
        }
        GetComponent<CheckCollide>().setRopePosition();
        playerAnim.SetBool("RopeClimbUp", true);
    }


    public void OnRopeClimbFinish()
    {
        playerAnim.SetBool("RopeClimbUp", false);
    }

    public void OnAtackStart()
    {
        playerAnim.SetTrigger("Jump");
    }
    public void OnStabAtackStart()
    {
        // Any press counts as a tap, but the stab (attack type 5) starts only when
        // Constants.AttackEnabled is true, which also resets the count.
        no_of_taps++;
        {
            if (Constants.AttackEnabled)
            {
                int _attakID = 0;
                isAttacking = true;
                UpdateAttackStateMachine();
                _attakID = 5;

                playerAnim.SetInteger("AttackType", _attakID);
                no_of_taps = 0;
            }
        }
    }

    public void OnStrangleAtackStart()
    {
        // The strangle starts only when KillEnemyRange holds an enemy, and it kills that enemy at
        // once.
        if (playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().EnemyInKillRange != null)
        {
            isAttacking = true; //disable player movement
            UpdateAttackStateMachine();
            playerAnim.SetInteger("AttackType", 6);
            playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().KillEnemy(KillEnemyRange.STRANGLED);
        }
    }

    public void OnPunchAtackStart()
    {
        isAttacking = true; //disable player movement
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 1);
    }

    public void OnKickAtackStart()
    {
        isAttacking = true; //disable player movement
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 4);
    }

    public void OnKickAtackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0f);
    }

	public static bool buttonPress=false;

    /// <summary>
    /// Only the static buttonPress is cleared; isAttacking and the Animator are left as they are.
    /// </summary>
    public void OnAtackEnd()
    {
		buttonPress =false;
	}

    public void OnStrangleAtackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();

        playerAnim.SetFloat("AttackVal", 0f);
    }

    public void OnDownDefenseStart()
    {
        isAttacking = true; //disable player movement
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 2);
    }

    public void OnDownDefenseEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();

        playerAnim.SetFloat("AttackVal", 0f);
    }

    /// <summary>
    /// Range(0, 100) returns 0 to 99, so values 51 to 99 give 1 (punch type) with 49 percent odds,
    /// and 0 to 50 give 4 (kick type) with 51 percent odds.
    /// </summary>
    public int RandomKick()
    {
        if (UnityEngine.Random.Range(0, 100) > 50)
            return 1;
        else return 4;
    }



    #endregion

    /// <summary>
    /// j counts 0, 6, ..., 96, which is 17 steps of 0.1 seconds. The bar goes from 1 down to 1 - 16
    /// × 0.06 = 0.04 over about 1.7 seconds.
    /// </summary>
    IEnumerator EnableSuperMove()
    {
        int j = 0;
        float i = 1;

        while (j <= 100)
        {
            SuperMoveBar.Value = i;
            i -= 0.06f;
            j += 6;
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Copies isAttacking into the Animator's Attacking bool, so each change to isAttacking is
    /// followed by this call.
    /// </summary>
    void UpdateAttackStateMachine()
    {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);
    }

    bool JamJoystick;
    /// <summary>
    /// Freezes stick input through JamJoystick and plays the salute until ReLivePlayerAnim is
    /// called.
    /// </summary>
    public void StopPlayerAnim()
    {
        JamJoystick = true;
        playerAnim.SetTrigger("Salute");
    }

    /// <summary>
    /// Re-enables Movement of player in T-Pose.
    /// </summary>
    public void ReLivePlayerAnim()
    {
        JamJoystick = false;
    }

}
