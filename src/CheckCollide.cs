/*
 * Drives the player's context action button from trigger contacts. OnTriggerEnter, OnTriggerStay
 * and OnTriggerExit match the trigger object's name and use it to set flags such as isSneak,
 * isCrawl, leftHand, rightHand and the static isOnMud and isRight, then choose which button to
 * show. Every button swap goes through setActiveTrue, which leaves at most one member of gos
 * visible and slides it into place. Some triggers also set Animator parameters on anim or
 * playerAnim directly. The ladder button appears only after both the left and right triggers are
 * entered, and leaving either one hides it.
 */
using UnityEngine;
using System.Collections;

public class CheckCollide : MonoBehaviour {

	public  bool ableToCrawl=true;
	public Animator playerAnim;
	public GameObject player;

	public GameObject ClimbOnObstacleButton;
	public GameObject JumpButton;
	public GameObject RopeClimbButton;
	public GameObject HandJumpButton;
	public GameObject SneakButton;
	public GameObject ladder;
	public GameObject rope;
	public GameObject follow;
	public GameObject crawlButton;
	public GameObject balanceButton;

	public Animator anim;
	public bool isSneak,isCrawl,isPersonUp;
	public bool leftHand,rightHand;
	public GameObject ropeCollidersLeft,ropeCollidersRight,localPosition,upLadderCollider,downLadderCollider;
	/// <summary>
	/// Buttons that share one on-screen slot. setActiveTrue shows at most one of them and disables
	/// the rest, so any button passed to it must be in this array.
	/// </summary>
	public GameObject[] gos;
	public bool rightHandAnim;
	public bool isBalance,isLadderDown,isColliding;
	public GameObject balance;
	public bool ladderChange;
	public bool isLadderButtonActive=false;
	public static bool isOnMud;
	public GameObject ropeGo;
	public GameObject TutorialMsg;
	/// <summary>
	/// Latch for the Crate_01 stay handler, so the climb button is shown once per visit rather than
	/// on every physics step. It is cleared when Crate_01 is exited.
	/// </summary>
	private bool isActiveJump;

	void Start(){
		// Level 1 starts with no action button; every other level shows the jump button at once.
		if(Constants.Selected_Level!=1){
			setActiveTrue(JumpButton);
		}
		
	}

	/// <summary>
	/// Shows a 3-second hint for the named hurdle, only on levels other than 1, 2 and 3. A name not
	/// in the list keeps the previous text but still shows and hides the message.
	/// </summary>
	IEnumerator MsgForHurdles(string name){
		if (Constants.Selected_Level!=1 && Constants.Selected_Level!=2 && Constants.Selected_Level!=3) {
			if(name=="Crate_01" || name=="Crate_01_a")
			{
				TutorialMsg.GetComponent<TextMesh>().text="Press Button to Climb on Box.";
			}
			else if(name=="Block_A")
			{
				TutorialMsg.GetComponent<TextMesh>().text="Press Button to Climb over Hurdle.";
			}	
			else if(name=="playerHurdle")
			{
				TutorialMsg.GetComponent<TextMesh>().text="Press Button to Sneak.";
			}
			else if(name=="ropeCollider")
			{
				TutorialMsg.GetComponent<TextMesh>().text="Press Button to Climb on Rope.";
			}	
			else if(name=="crawlCollider")
			{
				TutorialMsg.GetComponent<TextMesh>().text="Press Button to Crawl.";
			}
			TutorialMsg.SetActive(true);
			yield return new WaitForSeconds(3f);
			TutorialMsg.SetActive(false);
		} 
		else {
			// On levels 1 to 3 the hint is hidden instead; the zero wait only gives the coroutine
			// something to yield.
			TutorialMsg.SetActive(false);
			yield return new WaitForSeconds(0f);
		}
		
	}
	

	/// <summary>
	/// Each branch compares the object name exactly, so a trigger with any other name has no
	/// effect.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.name=="Crate_01"){
			isColliding = true;
			setActiveTrue(ClimbOnObstacleButton);
		}
		else if(other.name=="Crate_01_a"){
			isColliding = true;
			setActiveTrue(ClimbOnObstacleButton);			
		}
		else if(other.name=="Block_A"){
			setActiveTrue(HandJumpButton);
			isColliding = true;
		}
		else if(other.name=="playerHurdle"){
			isSneak = true;
			setActiveTrue(SneakButton);
		}
		else if(other.name=="ladder1collider"){
			isColliding = false;
			isSneak = false;
			setActiveTrue(JumpButton);
			anim.SetBool("ClimbLadderUp",false);
			anim.SetBool("RopeClimbUp",false);
			anim.SetTrigger("ClimbOnObject");
			// Disabling this trigger means the climb-off sequence runs only once.
			other.gameObject.SetActive(false);
			
		}
		else if(other.gameObject.name=="collider"){
			isColliding = true;
			setActiveTrue(JumpButton);
			isSneak = false;
		}
		else if(other.gameObject.name=="ropeCollider"){
			ropeGo = other.gameObject;
			isColliding = false;
			setActiveTrue(rope);
			isSneak=false;
			// Resources.FindObjectsOfTypeAll also returns inactive objects, which this search
			// needs because it is turning those ladderUp1 objects on.
			GameObject[] go = System.Array.FindAll(Resources.FindObjectsOfTypeAll<GameObject>(), g => g.CompareTag("ladderUp1"));
			foreach (GameObject hit in go) {
				hit.SetActive(true);
			}
			
		}
		else if(other.name=="crawlCollider"){
			isCrawl=true;		
			isColliding = false;
			// Skips an already visible button so its slide-in tween does not restart.
			if(!crawlButton.activeSelf){
				setActiveTrue(crawlButton);
			}
		}
		else if(other.name=="left"){
			leftHand=true;
			Debug.LogError(leftHand+" + +"+rightHand);
			// The ladder button needs both hand triggers, so whichever side is entered second
			// shows it.
			if(leftHand && rightHand){
				isSneak=false;
				setActiveTrue(ladder);
			}
			
		}
		else if(other.name=="right"){
			Debug.LogError(leftHand==rightHand);
			rightHand=true;
			if(leftHand && rightHand){
				isSneak=false;
				setActiveTrue(ladder);
			}
			
		}
		else if(other.name=="pipeCollide"){
			
		}
		
		else if(other.name=="rightHand"){
			rightHandAnim=true;
			// isRight is static, so every instance shares this value and other code can read it
			// without a reference.
			isRight = true;
			setActiveTrue(HandJumpButton);
		}
		
		else if(other.name=="down"){
			playerAnim.SetBool("ClimbLadderDown",false);
			playerAnim.SetBool("ClimbLadderUp",false);
			isLadderDown=false;
			if(!ladder.activeSelf){
				setActiveTrue(ladder);
			}
		}
		else if(other.name=="up"){
			ladderChange=true;
		}
		
		else if(other.name=="boxCollider"){
			isOnMud=true;
			playerAnim.SetBool("slowWalk",true);
			// No button equals null, so passing null hides every button in gos while the player is
			// on mud.
			setActiveTrue(null);
			
		}
		
	}
	void OnTriggerExit(Collider other){
		// Cleared on leaving any trigger, before the name checks run.
		isColliding = false;
		if(other.name=="Crate_01"){

			setActiveTrue(JumpButton);
			isSneak = true;		
			// Lets OnTriggerStay show the climb button again on the next visit to Crate_01.
			isActiveJump = false;
		}
		else if(other.name=="Crate_01_a"){
		
			setActiveTrue(JumpButton);
			isSneak = true;
		}
		else if(other.name=="Line004" || other.name=="Line007" || other.name=="Line009" || other.name=="Line008"){

			setActiveTrue(JumpButton);
			isSneak = true;
		}
		else if(other.name=="Block_A"){

			setActiveTrue(JumpButton);
			isSneak = true;
		}
		else if(other.name=="playerHurdle"){
			isSneak =false;
			// When leaving the hurdle, the sneak button stays if the Controller3DExample on this
			// object is still sneaking; otherwise the jump button returns.
			if(!GetComponent<Controller3DExample>().isSneak){
				setActiveTrue(JumpButton);
			}
			else{
				setActiveTrue(SneakButton);
			}
			
		}
		else if(other.name=="Ladder"){

			isSneak = true;
			setActiveTrue(JumpButton);
			
		}
		else if(other.gameObject.name=="ropeCollider"){
			
			isSneak = true;
			setActiveTrue(JumpButton);
			
		}
		else if(other.name=="crawlCollider"){
			isCrawl=false;
		}
		else if(other.name=="left"){
			// Leaving either hand trigger swaps the ladder button for the jump button, so both
			// triggers must be entered again to get it back.
			leftHand=false;
			isSneak=true;
			ladderChange = false;
			setActiveTrue(JumpButton);
		}
		else if(other.name=="right"){
			rightHand=false;
			isSneak=true;
			ladderChange = false;
			setActiveTrue(JumpButton);
		}
		else if(other.name=="pipeCollider"){
			
		}
		else if(other.name=="ladderCurvingCollider"){
			
		}
		
		else if(other.name=="rightHand"){
			if(!JumpButton.activeSelf){
				setActiveTrue(JumpButton);
			}
			isSneak=true;
			isRight = false;
			rightHandAnim=false;
		}
		else if(other.name=="down"){
			// If the ladder-up animation is running, leaving the bottom trigger keeps the ladder
			// button; otherwise the jump button returns.
			if(playerAnim.GetBool("ClimbLadderUp")){
				if(!ladder.activeSelf){
					setActiveTrue(ladder);
				}
			}
			else{
				if(!JumpButton.activeSelf){
					setActiveTrue(JumpButton);
				}			
			}
			isLadderDown=true;
			
		}
		else if(other.name=="up"){
			ladderChange = false;
		}
		else if(other.name=="boxCollider"){
			isOnMud=false;
			playerAnim.SetBool("slowWalk",false);
			setActiveTrue(JumpButton);
		}
		
	}

	public static bool isRight = false;
	
	void OnTriggerStay(Collider other){
			
		if(other.name=="Crate_01"){

			if(!isActiveJump){
				if(!ClimbOnObstacleButton.activeSelf){
					setActiveTrue(ClimbOnObstacleButton);
				}
				isActiveJump=true;
			}
			
		}
		else if(other.name=="climbActivator"){
			
			// Runs on every physics step while inside climbActivator, so any ladderUp1 object that
			// gets turned off is switched on again.
			GameObject[] go = System.Array.FindAll(Resources.FindObjectsOfTypeAll<GameObject>(), g => g.CompareTag("ladderUp1"));
			foreach (GameObject hit in go) {
				hit.SetActive(true);
			}
		}
		else if(other.name=="crawlCollider"){
			isCrawl=true;
		}
		else if(other.name=="Block_A"){
			// Swaps only while the hand-jump button is hidden, so the tween is not restarted on
			// every step.
			if(!HandJumpButton.activeSelf){
				JumpButton.SetActive(false);
				setActiveTrue(HandJumpButton);
			}
		}
		else if(other.name=="down"){
			if(!ladder.activeSelf){
				setActiveTrue(ladder);
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Example: with gos = {Jump, Climb, Sneak} and target Jump, lastObj ends as Sneak, the last
	/// entry that is not the target. Jump is enabled 100 units below Sneak's position and moved up
	/// to it in 0.5 s, while Climb and Sneak are disabled. Hidden buttons are never moved, so the
	/// slot position is read from them.
	/// </summary>
	void setActiveTrue(GameObject target){
		GameObject lastObj = null;
	   foreach (GameObject go in gos) {
		   if(go!=target){
			   lastObj=go;
		   }
		   
		}
		foreach (GameObject go in gos) {
			if(go==target){
				go.SetActive(true);
				go.transform.position = new Vector3(lastObj.transform.position.x,lastObj.transform.position.y-100,lastObj.transform.position.z);
				iTween.MoveTo(go, iTween.Hash(
				"position",lastObj.transform.position,
				"time", 0.5f,
				"easeType", iTween.EaseType.linear
				));	
			}
			else{
				go.SetActive(false);
			}
			
		}
		// On level 2 past tutorial step 6, the jump button is kept hidden even if it was just
		// chosen.
		if(Constants.tutorialIncremental > 6 && Constants.Selected_Level == 2 && JumpButton.activeSelf)
			JumpButton.SetActive(false);
	}
	public void setRopePosition(){

		if(ropeGo!=null)
		{
		}
	}
}
