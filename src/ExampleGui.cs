/*
 * Holds a camera and a target. Scenes attaches it to the inactive GuiObject.
 */
using UnityEngine;

public class ExampleGui : MonoBehaviour
{
	public Camera camera;
	public Transform target;
}
