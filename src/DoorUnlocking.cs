/*
 * Pulses the lock's scale and copies Constants.NoOfKeys into No_of_key every frame. OpenTheDoor
 * acts only while Constants.InDoorCollider is set. It spends a key, shows the unlocked text for 2
 * s and plays the door sound. It then disables every LockedDoor object whose keyPopup is
 * Destroyable, hides the lock once no keys remain, and lets the partner's NavMeshAgent move. On
 * riot level 7 it also enables the escape point.
 */
using UnityEngine;

public class DoorUnlocking : MonoBehaviour {

	float distance;
	public GameObject player;
	public GameObject PlayerPartner;
	public AudioSource DoorOpened;
	public TextMesh DoorUnlockedText;
	public TextMesh No_of_key;

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash(
			"scale", new Vector3(1.1f,1.1f,1.1f),
			"time", 0.5f,
			"islocal", true,
		    "isloop", true,

			"looptype",iTween.LoopType.pingPong 
			)
		) ;
	}
	void playSound(AudioClip sound)
	{
		GetComponent<AudioSource>().PlayOneShot(sound);
	}
	
	// Update is called once per frame
	void Update () {
		if (No_of_key != null) {
						No_of_key.text = Constants.NoOfKeys.ToString ();
				}
	}

	public void OpenTheDoor()
	{
		distance = Vector3.Distance(GameObject.FindGameObjectWithTag("LockedDoor").GetComponent<Transform>().position, player.transform.position);

		if(Constants.InDoorCollider)
		{
			// Cleared first, so a second press before the door trigger is entered again spends no
			// more keys.
			Constants.InDoorCollider=false;
			Constants.NoOfKeys--;
		
			if (!DoorUnlockedText.gameObject.activeSelf) {
				DoorUnlockedText.gameObject.SetActive(true);
				Invoke ("HideDoorUnlocked", 2f);
			}
			
			DoorOpened.Play();
			GameObject[] doors=GameObject.FindGameObjectsWithTag("LockedDoor");
			foreach(GameObject hit in doors)
			{
				if(hit.GetComponent<keyPopup>().Destroyable)
				{
					hit.SetActive(false);
				}
			}

			if(Constants.NoOfKeys<=0)
			{
				 //hide the Lock
				gameObject.SetActive(false);
			}
					Constants.DoorOpened=true;
					// Allow The Partner to Move
					PlayerPartner.GetComponent<NavMeshAgent>().enabled = true;
					PlayerPartner.GetComponent<civillanCinematics>().ismovingPartnerLevel=true;

			if(Constants.SelectedGameMode==Constants.GAME_MODE.RIOT && Constants.Selected_Level==7) {
					GameObject.FindGameObjectWithTag("Level7").GetComponent<level7EscapePoint>().EnableEscapePoint();
					}

		}

	}
	void HideDoorUnlocked()
	{
		DoorUnlockedText.gameObject.SetActive (false);
	}
}
