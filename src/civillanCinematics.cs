using UnityEngine;
public class civillanCinematics : MonoBehaviour {

	public AudioClip hitSound;
    public AudioClip DeathSound;
    public NavMeshAgent self;
    public bool isEscapeLevel = false;
    public bool isKeyLevel = false;
    public GameObject target;
    public Animator anim;
    public GameObject safeArea;
    private bool checkPointReached = false;
    public float health;
    public GameObject healthBar;
    public bool ismovingPartnerLevel = false;
    public bool startedFollowing = false;


    // Use this for initialization
	void Start () {
        //reset the agent at start
        self.enabled = true;
        //set the state to 0 means iddle we don't want our girl to run by default
        anim.SetInteger("State",0);
        // Following starts 18 seconds after Start. Until then the civilian stays idle in state 0.
        Invoke("EnableFollowing", 18);
	}

	bool firsttime = true;


    private bool alive = true;
    private float totalHealth = 15f;
    // Update is called once per frame
    void Update () 
	{

        // Woken every frame so the rigidbody never falls asleep while standing still.
        rigidbody.WakeUp();

        // A dead civilian no longer follows.
        if (startedFollowing == true && alive)
        {


            self.enabled = true;
            if (self.enabled)
            {
                self.destination = target.transform.position;

            }

            // Within 2 units of the target, idle state 0 plays. Farther away, run state 1 plays.
            if (self.remainingDistance <= 2f)
            {
                anim.SetInteger("State", 0);
            }
            else
            {
                anim.SetInteger("State", 1);
            }

            float SpeedTurn = 2.0f;

            // The turn toward the target is scaled by frame time, so the civilian turns gradually
            // instead of snapping.
            Quaternion targetr = Quaternion.LookRotation(target.transform.position - gameObject.transform.position);
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, targetr, Time.deltaTime * SpeedTurn);
        }

        if (healthBar != null)
        {
            // Bar width is health divided by 15: full at 15, half at 7.5. At exactly zero the
            // other two axes collapse as well.
            healthBar.transform.localScale = new Vector3(health / totalHealth, 1f, 1f);
            if (health == 0)
            {
                healthBar.transform.localScale = new Vector3(health / totalHealth, 0f, 0f);
            }
        }
    }
   

  
	
	
   //Check the collision with the bullet for health deduction
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == Constants.TANK3D_TAG_ENEMY_WEAPON)
        {
            // The hit that takes health to zero is the fatal one. alive then stays false, so the
            // death sound and game over happen only once.
            if (health > 0) health--;
            if (health <= 0)
            {
                if (alive == true)
                {
                    playSound(hitSound);
                    playSound(DeathSound);
                    alive = false;

                    anim.SetInteger("State", 2);
                    self.enabled = false;
                    GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>().gameOver();
                    ismovingPartnerLevel = false;
                }
            }
            else
            {
                playSound(hitSound);
                anim.SetBool("GotHit", true);
                // Starting from 15 health, the fifteenth hit kills.
                self.enabled = true;
            }
        }

        if (collision.gameObject.tag == Constants.TANK3D_TAG_ESCAPE_CHECKPOINT)
        {
            reachSafeArea();
        }
    }

    public void reachSafeArea()
    {
        // Retargeting to safeArea sends the civilian there, and the level is reported complete
        // immediately.
        checkPointReached = true;
        target = safeArea;
           GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>().lvlComplete(true);

    }

    private void playSound(AudioClip sound)
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }

    public void EnableFollowing()
    {
        startedFollowing = true;
    }
}
