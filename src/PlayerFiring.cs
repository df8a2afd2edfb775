using UnityEngine;

public class PlayerFiring : MonoBehaviour
{
}
