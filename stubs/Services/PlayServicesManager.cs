// Stand-in for the Google Play Games sign-in plug-in: no player is ever signed in.
using UnityEngine;

public static class PlayServicesManager
{
	public static void ShowLeaderboard() { Debug.Log("PlayServicesManager stand-in: no player is signed in; leaderboard not shown"); }
}
