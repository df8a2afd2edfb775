using UnityEngine;

public class footsound : MonoBehaviour {
	public AudioSource asource;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
				// Only a collider named exactly "Terrain" plays the step sound.
				if (other.name == "Terrain") {
			Debug.LogError("collided");
						// The sound is not restarted while it is already playing.
						if (!asource.isPlaying) {
								asource.Play ();
						}
				}
	}

}
