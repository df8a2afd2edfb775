/*
 * Shows the HUD's golf-cart button while the player is inside this trigger and hides it on exit.
 */
using UnityEngine;

public class cartDrive : MonoBehaviour
{
    public GameObject[] navMash_obst;
    public GameObject parentObj;
    private GameObject golfCartButton;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            // The button is looked up on every enter and exit through the first HudScript found.
            golfCartButton = FindObjectOfType<HudScript>().cartButton;
            golfCartButton.SetActive(true);

            // On level 4, if the cart tutorial preference isn't 1 and tutorialforCartdrive is
            // true, the button is hidden right after being shown.
            if (Constants.Selected_Level == 4)
            {
                if(PreferenceManager.getcarttutorial() != 1)
                {
                    if(Constants.tutorialforCartdrive == true)
                    {
                        golfCartButton.SetActive(false);
                    }
                    
                }
            }

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            golfCartButton = FindObjectOfType<HudScript>().cartButton;
            golfCartButton.SetActive(false);
        }
    }

    
}
