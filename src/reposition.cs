using UnityEngine;

public class reposition : MonoBehaviour {
	public reposition() {
	}
	
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider other){
		// Entering while at step 2 moves to step 3 and sets the flag used by movementOffLeftRight;
		// at any other step it goes back to step 1.
		if (Constants.tutorialIncremental == 2		//if for specific part of game.
		    && (Constants.Selected_Level == 1 || Constants.Selected_Level == 4)) {
			Constants.tutorialIncremental = 3;
			
			movementOffLeftRight.isflag = true;
		} else if (Constants.Selected_Level == 1){
			Constants.tutorialIncremental = 1;
		}
		
	}

	// Update is called once per frame
	void Update () {
	
	}
	void Reposition () {
	}
	
}
