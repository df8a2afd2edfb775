/*
 * Maps the AnimState values other scripts ask for onto named legacy Animation clips. It
 * cross-fades only when the chosen clip isn't already playing, and it records each request in
 * currAnim.
 */
using UnityEngine;

public class ZombieAnimationHandler : MonoBehaviour {

	enum AvailableAnimations {
			idle,
			shamble,
			walk,
			fallToFace,
			beginToCrawl,
			crawl,
			standUp,
			fallBack,
			hit1,
			hit2,
			attack1,
			attack2,
			run,
			refpose,
			zombieRun
	}

	/// <summary>
	/// Holds the clip name that recoverHit plays. It starts as idle, and nothing in this class
	/// changes it.
	/// </summary>
	string prevState = AvailableAnimations.idle.ToString();
	public AnimState currAnim;

	public enum AnimState{	Walk, Running, Attack, Hit, Die, Idle, Shamble, FallToFace, Crawl, Stand}

	public void playAnimation(AnimState anim){
		// currAnim is stored even when the clip is already playing and no cross-fade follows.
		// Zombie reads it back to restore the earlier state after a hit.
		currAnim = anim;
		switch(anim){
			case AnimState.Idle:
				if(!animation.IsPlaying(AvailableAnimations.idle.ToString())){
					animation.CrossFade(AvailableAnimations.idle.ToString());
				}
				break;
			case AnimState.Running:
				if(!animation.IsPlaying(AvailableAnimations.run.ToString())){
					animation.CrossFade(AvailableAnimations.run.ToString());
				}
				break;
			case AnimState.Shamble:
				if(!animation.IsPlaying(AvailableAnimations.shamble.ToString())){
					animation.CrossFade(AvailableAnimations.shamble.ToString());
				}
				break;
			case AnimState.Walk:
				if(!animation.IsPlaying(AvailableAnimations.walk.ToString())){
					animation.CrossFade(AvailableAnimations.walk.ToString());
				}
				break;
			case AnimState.Attack:
				// The int overload of Random.Range excludes 100, so it gives 0 to 99. Values 51 to
				// 99 pick attack1 (49 in 100) and 0 to 50 pick attack2 (51 in 100), with a fresh
				// pick on each call.
				string attackAnim = "attack"+(Random.Range(0, 100)>50 ? 1 : 2) ;
				// The clip is picked before the IsPlaying check, so a repeat call while attack1
				// plays can cross-fade to attack2.
				if(!animation.IsPlaying(attackAnim)){
					animation.CrossFade(attackAnim, 0.1f);
				}
				break;
			case AnimState.Hit:
				// Plays hit1 unless it is already running, and then tries hit2. If both are
				// playing, nothing changes.
				if(!animation.IsPlaying(AvailableAnimations.hit1.ToString())){
					animation.CrossFade(AvailableAnimations.hit1.ToString(), 0.1f);
				}else if(!animation.IsPlaying(AvailableAnimations.hit2.ToString())){
					animation.CrossFade(AvailableAnimations.hit2.ToString(), 0.1f);
				}
				break;
			case AnimState.Die:
				if(!animation.IsPlaying(AvailableAnimations.fallBack.ToString())){
					animation.CrossFade(AvailableAnimations.fallBack.ToString(), 0.1f);
				}
				break;
			case AnimState.FallToFace:
				if(!animation.IsPlaying(AvailableAnimations.fallToFace.ToString())){
					animation.CrossFade(AvailableAnimations.fallToFace.ToString(), 0.1f);
				}
				break;
			case AnimState.Crawl:
				if(!animation.IsPlaying(AvailableAnimations.crawl.ToString())){
					animation.CrossFade(AvailableAnimations.crawl.ToString(), 0.1f);
				}
				break;
			case AnimState.Stand:
				if(!animation.IsPlaying(AvailableAnimations.standUp.ToString())){
					animation.CrossFade(AvailableAnimations.standUp.ToString());
				}
				break;
			default:
				break;
		}
	}

	void recoverHit(){
		animation.Play(prevState);
		Debug.Log("After Hit Animation is"+animation.clip.name);
	}
}
