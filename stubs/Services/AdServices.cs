// Stand-ins for the Tapdaq, Upsight and Tapjoy ad plug-ins: nothing reaches a network and no ad
// is ever filled.
using UnityEngine;

/// <summary>Tapdaq's native ad component, on the object tagged "Tapdaq". No native ad arrives.</summary>
public class TapdaqTest : MonoBehaviour
{
	public static bool MainMenuNativeAd_State;
	public GameObject Adpanel_MainMenu;
	public GameObject camera;

	static TapdaqTest() { Host.Cleared += () => MainMenuNativeAd_State = false; }

	public void MainMenuAdImpression() { Debug.Log("Tapdaq stand-in: main menu ad impression"); }
}

public class UpsightAdmanager : MonoBehaviour { }

public class TapjoyEvent { }

public class TapjoyEventRequest { }
