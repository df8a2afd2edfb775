/*
 * Two public destination-reached flags with no logic of their own.
 */
using UnityEngine;

public class LadderUpDown : MonoBehaviour
{
	public bool isReachedToDestination;
	public bool isReachedToDestination2;
}
