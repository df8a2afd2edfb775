using System;
using UnityEngine;

[Serializable]
public class LevelPositionData
{
	public Vector3 position;
	public Vector3 rotation;
}
