using UnityEngine;

public class setCameraTarget : MonoBehaviour {

	public GameObject camera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void enableCamera()
	{
		// The camera object is switched on only when this is called.
		camera.SetActive (true);
	}

}
