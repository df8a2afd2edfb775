/*
 * Plays a scripted jail-escape cutscene as a chain of timed steps. After 11 s the character moves
 * out of the jail, idles for 2 s, moves to the policeman and attacks, then reveals the CCTV object
 * and runs to the final destination over 10 s. Each step starts the next through Invoke or a
 * LeanTween completion callback, while the Animator's State and Translate values set the pose. The
 * ambience plays envsound1 for 5.5 s and then switches to envsound2.
 */
using UnityEngine;
using System.Collections;

public class CinematicPlayerbehaviour : MonoBehaviour {
	public Transform PoliceMan;
	public Transform outsidethejail;
	public NavMeshAgent agent;
	public Animator anim;
	public Transform Finaldestination;
	public GameObject CCTV;
	public AudioSource envsound1;
	public AudioSource envsound2;
	

	void Start () {
		StartCoroutine(startBGAmbience());
		// CCTV stays hidden until StopAttack shows it.
		CCTV.SetActive(false);	
		Invoke("MoveOutOftheJail",11f);
		
	}

	IEnumerator startBGAmbience()
	{
		envsound1.Play ();
		yield return new WaitForSeconds(5.5f);
		envsound1.Stop ();
		envsound2.Play ();
	}
	
	
	void MoveOutOftheJail()
	{	anim.SetInteger("State",1);
		anim.SetFloat("Translate",1);	
		LeanTween.move (gameObject, outsidethejail.position, 2f).setOnComplete (idleOutSideThejail);
	}
	
	void idleOutSideThejail()
	{
		anim.SetInteger("State",1);
		
		anim.SetFloat("Translate",0);
		Invoke ("movetowardPoliceman", 2f);
	}
	
	void movetowardPoliceman()
	{
		// The policeman's position is copied when the tween starts, so later moves of the
		// policeman are not followed.
		LeanTween.move (gameObject, PoliceMan.position, 2f).setOnComplete (StartAttack);	
		anim.SetInteger("State",1);
		
		anim.SetFloat("Translate",1);
	}


	void Update () {
		
	}
	
	public void StartAttack()
	{	anim.SetFloat("Translate",0);		
		anim.SetBool("Attacking",true);
		
		anim.SetInteger("AttackType",0);	
			
		Invoke ("StopAttack",1);
	}
	
	public void StopAttack()
	{
		CCTV.SetActive(true);
		anim.SetBool("Attacking",false);
		Invoke ("RunTowardFinalDestination",1.5f);
	}
	
	public void RunTowardFinalDestination()
	{
		LeanTween.move (gameObject, Finaldestination.position, 10f).setOnComplete (ReachedAtFinalDestination);	
		anim.SetInteger("State",1);
		
		anim.SetFloat("Translate",5);

	}
	
	public void ReachedAtFinalDestination()
	{
		anim.SetInteger("State",1);
		
		anim.SetFloat("Translate",0);
	}
}
