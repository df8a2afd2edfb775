using UnityEngine;
using System.Collections;

public class Zombie : MonoBehaviour {
	public NavMeshAgent navAgent;
	public ZombieAnimationHandler animHandler;
	public bool isReached = false;

	void Start () {
		navAgent.destination = GameObject.FindGameObjectWithTag("MoPubManager").transform.position;
		animHandler.playAnimation(ZombieAnimationHandler.AnimState.Walk);
	}

	void Update () {
		navAgent.destination = GameObject.FindGameObjectWithTag("MoPubManager").transform.position;
		// Both checks use the same 2-unit threshold, and isReached latches between them, so the
		// attack starts once on arrival and walking resumes only after the target moves away.
		if(!isReached && navAgent.remainingDistance <= 2){
			OnDestinationReached();
			isReached = true;
		}
		if(isReached && navAgent.remainingDistance > 2){
			isReached = false;
			animHandler.playAnimation(ZombieAnimationHandler.AnimState.Walk);
		}
	}

	void OnDestinationReached(){
		animHandler.playAnimation(ZombieAnimationHandler.AnimState.Attack);	
	}

	public void OnHit(){
		StartCoroutine(HitAnimationWithRecover());
	}

	IEnumerator HitAnimationWithRecover(){
		// Saved before the hit so that state comes back after 0.5 seconds. A hit landing inside an
		// earlier one saves Hit, and leaves the recovery to that earlier one.
		ZombieAnimationHandler.AnimState prevAnim = animHandler.currAnim;
		animHandler.playAnimation(ZombieAnimationHandler.AnimState.Hit);
		yield return new WaitForSeconds(0.5f);
		if (prevAnim != ZombieAnimationHandler.AnimState.Hit) animHandler.playAnimation(prevAnim);
	}
}
