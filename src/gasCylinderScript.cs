/*
 * Runs a countdown once a cylinder is used, then hits every object tagged as an enemy with 100
 * damage. UseCylinder hides the cylinder sprite, shows the timer panel, starts StartTimer and
 * spawns the gas cylinder 0.2 units above the player. StartTimer shows the remaining seconds with
 * a tick each second, and at the end it hides the panel, the spawned cylinder and this object.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class gasCylinderScript : MonoBehaviour { 
	public GameObject CylinderSprite, timePanel, GasCylinder;
	GameObject obj;
	public GameObject Player;
	public AudioClip ClockTick;
	public TextMesh Remtime;
	public int Timer = 10;

	// Use this for initialization
	void Start () {}
		
	// Update is called once per frame
	void Update () {}
	
	void UseCylinder()
	{

		CylinderSprite.SetActive (false);
		timePanel.SetActive (true);
		StartCoroutine(StartTimer());
		obj = (GameObject)Instantiate (GasCylinder, new Vector3(Player.transform.position.x, Player.transform.position.y + 0.2f, Player.transform.position.z), Quaternion.identity);

	}

	public IEnumerator StartTimer() {

		// The loop runs while Timer is 0 or more, so the default of 10 shows 10 down to 0: eleven
		// ticks over about eleven seconds.
		while (Timer >= 0) {
						Remtime.text = Timer.ToString ();
						Timer--;
						playSound (ClockTick);
						yield return new WaitForSeconds (1f);
				}
		KillAllEnimies ();
		timePanel.SetActive (false);
		obj.SetActive (false);
		gameObject.SetActive (false);
	}

	void playSound(AudioClip sound){
		gameObject.GetComponent<AudioSource> ().PlayOneShot (sound);
	}

	void ShowLaserFences(){

		GameObject[] obstacles = GameObject.FindGameObjectsWithTag ("LaserFence");
		foreach(GameObject item in obstacles)
		{
			if(Vector3.Distance(Player.transform.position, item.transform.position) < 10f)
			{
				item.GetComponent<MeshRenderer>().enabled = true;
			}
		}
	}

	void KillAllEnimies()
	{
				GameObject[] enemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
				foreach (GameObject item in enemies) 
				{
						item.GetComponent<HealthController>().getHitWithDamage(100,1,true);
				}
		}

}
