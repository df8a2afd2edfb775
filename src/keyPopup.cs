/*
 * Shows a key prompt when the player enters this trigger on level msgLevel before the first door
 * is unlocked. The key icon pulses, the message and hand animation appear, and after five seconds
 * HideKeyAndGernadeMsg stops the pulse and hides both.
 */
using UnityEngine;

public class keyPopup : MonoBehaviour {
	public TextMesh keymsg;
	public GameObject keyicon;
	public bool Destroyable;
	public int msgLevel;
	public string msg;
	public GameObject HandAnim;
	bool firsttime = true;
	
	// Use this for initialization
	void Start () {
		keymsg.text = msg;
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider collision)
	{
		
		// The check that the message is inactive stops a second entry from restarting the pulse
		// and the timer while the prompt is shown.
		if (collision.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER) && Constants.Selected_Level == msgLevel && ! keymsg.gameObject.activeSelf  && !Constants.firsttimedoorunlocked)     {

						iTween.ScaleTo (keyicon, iTween.Hash ("scale", new Vector3 (0.6f, 0.6f, 0.6f), "time", 0.3f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong));

			
			
			keymsg.gameObject.SetActive (true);
			HandAnim.SetActive(true);
			Invoke ("HideKeyAndGernadeMsg", 5f);
		}
	}

	
	void HideKeyAndGernadeMsg(){
		iTween.Stop (keyicon);
		HandAnim.SetActive(false);
		keymsg.gameObject.SetActive (false);
	}
	
}
