using UnityEngine;

public class movementOffLeftRight : MonoBehaviour {
  public static bool isflag = false;
	// Use this for initialization
	void Start () {
		isflag = false;
	}
	
	void OnTriggerEnter (Collider other) {

		// The first pass through sets tutorial step 2 (on level 4 for the cart guide too). After
		// reposition sets isflag, a pass sets step 4.
		if ((Constants.Selected_Level == 1 || Constants.Selected_Level == 4) && !isflag) {
			Constants.tutorialIncremental = 2;
		}

		//Tutorial till end of stage.
		else if (Constants.Selected_Level == 1 && isflag) {
			Constants.tutorialIncremental = 4;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
