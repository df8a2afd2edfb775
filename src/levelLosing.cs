using UnityEngine;

public class levelLosing : MonoBehaviour {

	public GameObject time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
