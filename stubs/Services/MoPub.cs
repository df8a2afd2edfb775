// Stand-in for the MoPub ad plug-in (MoPub and MoPubManager): nothing reaches a network. A
// requested interstitial arrives on the next frame, when the state turns READY.
using System.Collections.Generic;
using UnityEngine;

public static class MoPub
{
	public static readonly List<string> Shown = new List<string>();

	static MoPub() { Host.Cleared += () => Shown.Clear(); }

	public static void requestInterstitialAd(string adUnitId, string keywords)
	{
		Debug.Log("MoPub stand-in: requested " + adUnitId);
		int frame = Time.frameCount;
		System.Action arrive = null;
		arrive = () =>
		{
			if (Time.frameCount == frame) return;
			Host.Tickers.Remove(arrive);
			MoPubManager.INTERSTITIAL_AD_STATE = MoPubManager.INTERSTITIAL_STATES.READY;
		};
		Host.Tickers.Add(arrive);
	}

	public static void showInterstitialAd(string adUnitId)
	{
		Debug.Log("MoPub stand-in: showed " + adUnitId);
		Shown.Add(adUnitId);
	}
}

public class MoPubManager : MonoBehaviour
{
	public enum INTERSTITIAL_STATES { NONE, LOADING, READY, LOADED, FAILED }
	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.NONE;

	static MoPubManager() { Host.Cleared += () => INTERSTITIAL_AD_STATE = INTERSTITIAL_STATES.NONE; }
}
