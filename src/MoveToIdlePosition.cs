using UnityEngine;

/// <summary>
/// This class has no members.
/// </summary>
public class MoveToIdlePosition : MonoBehaviour
{
}
