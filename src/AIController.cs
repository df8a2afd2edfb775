/*
 * Holds public flags, a threshold and a line-of-sight object, with no methods that use them.
 */
using UnityEngine;

public class AIController : MonoBehaviour
{
	public bool isAlert;
	public bool isNeedToChase;
	public float AttackThreshold;
	public GameObject lineofsight;
	public bool is_prisoner;
}
