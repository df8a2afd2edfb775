/*
 * Sets up the super move tutorial in Start, only when both the saved escape level and the selected
 * level are 3. It shows the hand, button and enemies, turns off the joystick and the attack
 * collider, and saves the tutorial flag.
 */
using UnityEngine;

public class supermoveintroduction : MonoBehaviour {

    public CNJoystick joystick;
    public GameObject supermoveEnemies;
    public Collider AttackButton;
    public GameObject SuperMoveButton;
    public GameObject HandAnim;
    void Start()
    {
        if (PreferenceManager.getEscapeLevel() == 3 && (Constants.Selected_Level == 3))
        {
            HandAnim.SetActive(true);
            SuperMoveButton.SetActive(true);
			supermoveEnemies.SetActive(true);
			joystick.enabled = false;
            AttackButton.enabled = false;
            PreferenceManager.SetSuperMoveTutorial();
        }
    }
	void Update () {

	}
}
