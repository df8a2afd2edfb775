/*
 * Hands over from the cinematic to gameplay: loadGamePlayScene runs starttime seconds after start,
 * and again that long after a player-tagged object enters the trigger. It loads Menu only when
 * sceneSwitch is set.
 */
using UnityEngine;

public class Cinematics : MonoBehaviour {

	public float starttime;
	public bool sceneSwitch;

	// Use this for initialization
	void Start () {
		Invoke("loadGamePlayScene", starttime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		Debug.Log("Trigger");
		if (other.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			Debug.Log("Boat");
			Invoke("loadGamePlayScene", starttime);
		}
	}

	public void loadGamePlayScene() {
		// Logged before Selected_Level is overwritten, so the event records the level that was set
		// while the cinematic played.
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStartCineMatics" + Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level);
		Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
		Constants.Selected_Level = PreferenceManager.getEscapeLevel();
		if (sceneSwitch) {
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
			Application.LoadLevel("Menu");
			PreferenceManager.SetCineMaticHasPlayed();
		}
	}
}
