// Stand-in for the in-app billing plug-in: it answers unpaid. Nothing was bought, so the ad status
// it reports keeps ads on; only a test's own call (TestPurchase) may mark a purchase.
using System;
using UnityEngine;

public static class InAppHandler
{
	public static event Action<bool> AdStatusRecieved = delegate { };
	public static event Action<int> CashPurchased = delegate { };
	static bool adRemovalBought;

	static InAppHandler() { Host.Cleared += () => adRemovalBought = false; }

	/// <summary>Connects to the store and reports whether the ad removal is owned.</summary>
	public static void initialize()
	{
		Debug.Log("InAppHandler stand-in: store connected, ad removal owned: " + adRemovalBought);
		AdStatusRecieved(adRemovalBought);
	}

	/// <summary>For tests only: completes a purchase of cash, or of the ad removal when cash is 0.</summary>
	internal static void TestPurchase(int cash)
	{
		if (cash == 0) { adRemovalBought = true; AdStatusRecieved(true); }
		else CashPurchased(cash);
	}
}
