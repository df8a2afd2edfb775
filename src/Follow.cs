/*
 * Holds an enabled or disabled State. Scenes creates one as the controller's camera-follow object.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
	public enum ObjecState
	{
		ENABLED = 0,
		DISABLED = 1
	}

	public ObjecState State;
}
