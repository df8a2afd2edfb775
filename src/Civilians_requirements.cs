/*
 * Inspector settings for a civilian: walk or run movement, and a civID from 0 to 4.
 */
using UnityEngine;

public class Civilians_requirements : MonoBehaviour {

	public enum movement_type : int {
		WALK = 0, RUN = 1
	};

	public movement_type type = movement_type.WALK;

	[Range(0, 4)] public int civID = 0;
}
