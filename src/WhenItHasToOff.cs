using UnityEngine;

public class WhenItHasToOff : MonoBehaviour {


	public GameObject mainHole;
	public int Level;

	// Use this for initialization
	void Start () 
	{
		// Both colliders start off and are turned back on only when the selected level equals
		// Level.
		GetComponent<BoxCollider>().enabled = false;
		mainHole.GetComponent<CapsuleCollider>().enabled = false;
		
		
		
		if(Constants.Selected_Level == Level)
		{
			GetComponent<BoxCollider>().enabled = true;
			mainHole.GetComponent<CapsuleCollider>().enabled = true;
			
			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
