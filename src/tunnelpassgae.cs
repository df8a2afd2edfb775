/*
 * Moves the player through a tunnel when it enters this trigger. It shows a fade object, plays a
 * sound, and shifts the player's parent by end_position_offset while the NavMeshAgent is off.
 * After 0.3 seconds it puts the child back at its old local position and turns the agent on again.
 * ResetFade hides the fade later.
 */
using UnityEngine;
using System.Collections;

public class tunnelpassgae : MonoBehaviour {
	
	public Vector3 end_position_offset;
	
	public GameObject fadeIn;
    AudioSource fadeInSound;
	Vector3 playerLocalPosition;
	void Start () {
        // Start needs an object tagged "FadeSound" that has an AudioSource.
        fadeInSound = GameObject.FindGameObjectWithTag("FadeSound").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
		{ 
			playerLocalPosition = other.gameObject.transform.localPosition;
			fadeIn.SetActive(true);
			
			other.gameObject.GetComponent<NavMeshAgent>().enabled = false;
            fadeInSound.Play();
			// The fade is hidden 11 seconds after entry: 1 second here plus 10 in ScheduleResetFade.
			Invoke("ScheduleResetFade",1f);
            // The parent is moved, not the player, so the player's local position from before is
            // still valid when EnableNavMesh restores it.
            other.gameObject.transform.parent.transform.position += end_position_offset;
			StartCoroutine(EnableNavMesh(other));
		}
	}
	IEnumerator EnableNavMesh(Collider player)
	{
		yield return new WaitForSeconds(0.3f);
		player.gameObject.transform.localPosition = playerLocalPosition;
		player.gameObject.GetComponent<NavMeshAgent>().enabled = true;
	}
	void ScheduleResetFade()
	{
		Invoke("ResetFade",10f);
	}
	/// <summary>
	/// Hides the fade object and sets its sprite to black, so the next entry starts from the same
	/// colour.
	/// </summary>
	void ResetFade()
	{
		fadeIn.SetActive(false);
		Color sample_color = Color.black;
		sample_color.a = 255;
		fadeIn.GetComponent<tk2dSprite>().color = sample_color;
	}
}
