using UnityEngine;

public class jumpTutorialEnvoke : MonoBehaviour {
	
	
	
	// Use this for initialization
	void Start () {	
	}

	void OnTriggerEnter(Collider other)
	{
		// The static flag makes this fire once, setting tutorial step 8.
		if (Constants.Selected_Level == 2 && !incrementTutorial.finalHandJump && other.tag == Constants.TANK3D_TAG_PLAYER)
		{
			incrementTutorial.finalHandJump = true;
			Constants.tutorialIncremental = 8;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
