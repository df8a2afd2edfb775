// Stand-in for CN Controls (an asset-store on-screen joystick package): the stick's axes are set
// by the host's input; GetAxis reads them. Own code.
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	float horizontal, vertical;

	/// <summary>Input from the host: the stick's current axes, each -1 to 1.</summary>
	public void SetAxes(float h, float v) { horizontal = Mathf.Clamp(h, -1f, 1f); vertical = Mathf.Clamp(v, -1f, 1f); }

	public float GetAxis(string axisName)
	{
		if (!enabled) return 0f;
		return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
	}
}

public class CNJoystick : CNAbstractController
{
	public void Enable() { enabled = true; }
	/// <summary>Lets the stick go: it centres and stops reading input.</summary>
	public void Disable() { SetAxes(0, 0); enabled = false; }
}
