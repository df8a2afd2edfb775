using System;
using UnityEngine;

[Serializable]
public class hurdlesData
{
	public Vector3 position;
	public Vector3 rotation;
}
