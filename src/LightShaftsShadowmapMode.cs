/*
 * Names the two shadowmap update modes for light shafts: dynamic or static.
 */
using UnityEngine;

public enum LightShaftsShadowmapMode
{
	Dynamic,
	Static
}
