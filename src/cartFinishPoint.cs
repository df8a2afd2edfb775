/*
 * Reacts when the cart's trigger meets an escape checkpoint or a hint. At the checkpoint it
 * freezes the cart, calls the player's LetMeDriveGolfCart and sets is_cart_touched_escape. Hint
 * objects go to the player's StickManEscape only while is_inCart is set.
 */
using UnityEngine;

public class cartFinishPoint : MonoBehaviour
{
    GameObject hud;
    HudScript hud_s;
    public HintsSerialActivation CurrentHint; 
    // Start is called before the first frame update
    void Start()
    {
        hud = GameObject.FindGameObjectWithTag("Hud");
        hud_s = hud.GetComponent<HudScript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public AudioClip CollectSound;

    private void playSound(AudioClip sound)
    {
        // A null clip is skipped, so CollectSound may be left empty.
        if (sound != null)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT))
        {
            // FreezeAll stops every position and rotation change on the cart's rigidbody.
            gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            GameObject mainPlayer = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
            mainPlayer.GetComponent<Controller3DExample>().LetMeDriveGolfCart();
            
            Constants.is_cart_touched_escape = true;
        }

        if (other.gameObject.CompareTag("Hint"))
        {
            if (Constants.is_inCart)
            {
                GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<StickManEscape>().hint_receive(other.gameObject);
            }
            
        }
    }
}
