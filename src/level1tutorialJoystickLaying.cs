/*
 * On level 1, raises this camera's depth to 2 so it draws over lower-depth cameras; ReturnDepth
 * sets it back to 0.
 */
using UnityEngine;

public class level1tutorialJoystickLaying : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Constants.Selected_Level ==1 ){
			gameObject.GetComponent<Camera>().depth = 2f;
		}
	}
	
	public void ReturnDepth(){
		gameObject.GetComponent<Camera>().depth = 0f;
	}
}
