using UnityEngine;

public class incrementTutorial : MonoBehaviour {
	
	public GameObject cameraPivot;
	bool isTurned;
	public GameObject Player;
	public GameObject jumpToHandTransition;
	public static bool ReadySneakOut;
	public static bool finalHandJump = false;
	// Use this for initialization
	void Start () {
	
	}

	void  OnTriggerEnter(Collider other){
	
		// On level 1 and level 12 the trigger starts the camera turn; on level 2 it sets the
		// tutorial step.
		if (Constants.Selected_Level == 1){
			isTurned = true;
		}
		else if (Constants.Selected_Level == 2 && !Controller3DExample.readyForHandJump){
			// Step 5 before the jump is crossed, step 6 after it.
			Constants.tutorialIncremental = 5;
			if(tutorialScripts.jumpCrossed) {
				Constants.tutorialIncremental = 6;
			}
		}
		else if (Constants.Selected_Level == 2 && Controller3DExample.readyForHandJump && !finalHandJump){
			if (tutorialScripts.jumpCrossed){
				Constants.tutorialIncremental = 7;
			}
		}
		else if (Constants.Selected_Level == 3) {
			// Step 9 at the pipe; once sneaking in it (ReadySneakOut), step 11 at its end.
			Constants.tutorialIncremental = ReadySneakOut ? 11 : 9;
		}
		else if (Constants.Selected_Level == 12) {
			isTurned = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
	}
	
	// Update is called once per frame
	void Update () {
	
			if (isTurned) {
					// Turns the pivot toward yaw 90, keeping its tilt and roll.
					cameraPivot.transform.localRotation = 
							Quaternion.Lerp (cameraPivot.transform.localRotation, 
						Quaternion.Euler (cameraPivot.transform.localEulerAngles.x, 90f, cameraPivot.transform.localEulerAngles.z)
						, Time.deltaTime * 2.5f);
				}

	}
}
