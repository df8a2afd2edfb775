using UnityEngine;

public class ComingSoonNewLevels : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Slides the message to position 0, then back to position 1 after 3 s.
	/// </summary>
	void ShowComingSoonMsg()
	{
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0,false,0f);
		Invoke("HideComingSoonMsg",3f);
	}
	
	void HideComingSoonMsg()
	{
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false,0f);
	}
}
