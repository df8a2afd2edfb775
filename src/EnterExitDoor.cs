/*
 * A component with one public override flag. Scenes adds it to the menu player.
 */
using UnityEngine;

public class EnterExitDoor : MonoBehaviour
{
	public bool overrideMovement;
}
