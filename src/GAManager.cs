using UnityEngine;

/// <summary>Analytics: design events go to the log (no analytics SDK is part of this build).</summary>
public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent (string eventName)
	{
		Debug.Log("GA design event: " + eventName);
	}
}
