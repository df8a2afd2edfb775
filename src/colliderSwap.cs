/*
 * Switches the player between the pelvis capsule collider and smaller collider objects, locking
 * the movement joystick and showing the block button while small. smallCollider and
 * UltraSmallCollider also turn gravity off, and BigCollider undoes all of these.
 */
using UnityEngine;

public class colliderSwap : MonoBehaviour
{
    public GameObject pelvis;
    public Rigidbody playerGravity;
    public GameObject SmallCollider;
    public GameObject ultraSmallCollider;
    public CNAbstractController MovementJoystick;
    public GameObject blockButton;
    // Start is called before the first frame update
    void Start()
    {
        
    }
public void smallCollider()
{
    pelvis.GetComponent<CapsuleCollider>().enabled = false;
    SmallCollider.SetActive(true);
    MovementJoystick.enabled = false;
    blockButton.SetActive(true);
        playerGravity.useGravity = false;
}
    public void UltraSmallCollider()
    {
        pelvis.GetComponent<CapsuleCollider>().enabled = false;
        ultraSmallCollider.SetActive(true);
        MovementJoystick.enabled = false;
        blockButton.SetActive(true);
        playerGravity.useGravity = false;
    }
    /// <summary>
    /// Same as UltraSmallCollider but leaves gravity as it is, so the player keeps falling while in
    /// the small shape.
    /// </summary>
    public void UltraSmallJumpCollider()
    {
        pelvis.GetComponent<CapsuleCollider>().enabled = false;
        ultraSmallCollider.SetActive(true);
        MovementJoystick.enabled = false;
        blockButton.SetActive(true);
    }
    public void BigCollider()
{
    MovementJoystick.enabled = true;
    pelvis.GetComponent<CapsuleCollider>().enabled = true;
    SmallCollider.SetActive(false);
    blockButton.SetActive(false);
        // BigCollider also deactivates ultraSmallCollider, so one call reverts any of the three
        // small modes.
        ultraSmallCollider.SetActive(false);
        playerGravity.useGravity = true;
}
    // Update is called once per frame
    void Update()
    {
        
    }
    public void gravityOff()
    {
        GetComponent<Rigidbody>().useGravity = false;
    }
}
