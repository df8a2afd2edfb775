/*
 * A MonoBehaviour whose only member is a static string, Target, readable without an instance.
 */
using UnityEngine;

public class SwitchScreenScript : MonoBehaviour
{
	public static string Target;
}
