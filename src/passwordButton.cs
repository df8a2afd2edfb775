using UnityEngine;

public class passwordButton : MonoBehaviour {

	public TextMesh Password;

	private string temppasswword;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void  OnNumberPressed()
	{	
		// Each button appends its own object name as the digit; input stops at four characters.
		if (Password.text.Length < 4) {
						Password.text = Password.text+this.name;
				}
	}
}
