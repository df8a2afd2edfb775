using UnityEngine;

public class mudScript : MonoBehaviour {
	public AudioSource source;
	public AudioClip mud;
	public AudioClip sand;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Swaps the clip each frame but does not call Play; the new clip takes effect on the
		// source's next playback.
		if (CheckCollide.isOnMud) {
						source.clip = mud;
				} else {
						source.clip = sand;
				}
	}
}
