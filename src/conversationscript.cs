/*
 * Types a message onto a TextMesh one character at a time with the joystick disabled, then later
 * walks the player along local X and gives control back. StartConversation waits one second,
 * tweens this object to array position 0 and starts AnimateConversation. ResumeGame tweens it to
 * position 1, unfreezes the LockedDoor rigidbody and moves the player. The player's controller
 * stays off until enablePlayerMovement re-enables it and the joystick when that move tween
 * completes.
 */
using UnityEngine;
using System.Collections;

public class conversationscript : MonoBehaviour {

	public TextMesh textmesh;
	public shoutScript obj;
	public string Message;
	public GameObject Joystick;
	GameObject player;
	
	// Use this for initialization
	void Start () {
	
		player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
	
	}
	

	public IEnumerator AnimateConversation() {
		Joystick.GetComponent<CNJoystick> ().enabled = false;
		Joystick.GetComponent<CNJoystick> ().Disable ();
		if (Message.Length > 0) {
						int j = 1;
						// Spreads the whole message over about five seconds: a 20-character
						// message shows one more character every 0.25 s.
						float deltaForText = 5.0f / Message.Length;
						while (j <= Message.Length) {

								textmesh.text = Message.Substring (0, j++);
								
								yield return new WaitForSeconds (deltaForText);

						}
						yield return new WaitForSeconds (deltaForText);
				} else {
			textmesh.text = string.Empty;
				}
	}

	public IEnumerator StartConversation() {

		yield return new WaitForSeconds(1.0f);

		gameObject.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (0,false,0f);
		StartCoroutine (AnimateConversation ());
		
	}



	void ResumeGame(){

		GameObject obj = GameObject.FindGameObjectWithTag ("LockedDoor");
		obj.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;

		gameObject.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (1, false, 0f);

		LeanTween.moveLocalX(player,140.0f,2.0f).setOnComplete(enablePlayerMovement);
		player.GetComponentInChildren<Controller3DExample> ().enabled = false;
		player.GetComponentInChildren<Animator> ().SetFloat ("Translate", 3f);
		   
				}

	public void enablePlayerMovement(){
		player.GetComponentInChildren<Controller3DExample> ().enabled = true;

		Joystick.GetComponent<CNJoystick> ().enabled = true;
		Joystick.GetComponent<CNJoystick> ().Enable ();
	}



	// Update is called once per frame
	void Update () {
	
	}
	}
