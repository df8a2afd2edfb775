/*
 * An empty component. Scenes adds it to the gameplay camera for the tutorial.
 */
using UnityEngine;

public class CameraFollowExample : MonoBehaviour
{
}
