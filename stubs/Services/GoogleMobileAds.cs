// Stand-in for the Google Mobile Ads (AdMob) plug-in: nothing reaches a network. A requested
// interstitial loads at once; shown, it logs and then closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView { }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Destroy() { loaded = false; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("AdMob stand-in: interstitial " + adUnitId + " shown and closed");
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}
	}
}
