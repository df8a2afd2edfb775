/*
 * Handles a password panel: OnBackPressed deletes the last typed character, and CheckPassword
 * compares the text with Constants.Password, ignoring case. On a match it shows the correct text,
 * plays its sound, disables the computer room collider and deactivates every LaserFence-tagged
 * object. One second later the panel slides away and the hint number advances, and after two
 * seconds the HUD is told the level is complete. On a mismatch it shows the wrong text and resumes
 * play for half a second, until DisableTexts hides the text and pauses again.
 */
using UnityEngine;

public class passwordpanel : MonoBehaviour {

	public TextMesh Password,Correct,Wrong;
	public HintsSerialActivation currentHint;
	private AudioSource WrongPassword,CorrectPassword;
	public HudScript hud;
	// Use this for initialization
	void Start () {
		WrongPassword = GameObject.FindGameObjectWithTag("WrongPassword").GetComponent<AudioSource>();
		CorrectPassword = GameObject.FindGameObjectWithTag("CorrectPassword").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void PauseGame(){

		Methods.pauseGame ();
	}
	void ResumeGame(){

		Methods.resumeGame ();  
	}

	void OnBackPressed()
	{
		if (Password.text.Length > 0) {
						Password.text = Password.text.Substring (0, Password.text.Length - 1);
				}
	}

	void CheckPassword()
	{
				if ( string.Compare(Password.text,Constants.Password, true) == 0 ) { 
						Correct.gameObject.SetActive (true);
						CorrectPassword.Play();
						Invoke ("DisablePanel", 1f);
						GameObject.FindGameObjectWithTag ("ComputerRoom").GetComponent<BoxCollider> ().enabled = false;
						GameObject[] obstacles = GameObject.FindGameObjectsWithTag ("LaserFence");
						foreach (GameObject item in obstacles) {
								item.SetActive (false);
						}
						ResumeGame ();
						Invoke ("LevelComplete", 2f);
				}
				else {
						Wrong.gameObject.SetActive(true);
						WrongPassword.Play();
			ResumeGame();
						Invoke("DisableTexts",0.5f);
				}
	}
	void LevelComplete()
		{
			hud.lvlComplete(true);
		}
	void DisableTexts()
	{
		Wrong.gameObject.SetActive(false);
			PauseGame ();
	}
	void DisablePanel()
	{
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false,0f);
		Correct.gameObject.SetActive(false);
		ResumeGame();
		currentHint.currentHintnumber += 1;
					}
	void BackFromPanel()
	{
		ResumeGame ();
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1,false,0f);
		// Clearing the text means the next visit to the panel starts with an empty entry.
		Password.text = string.Empty;
	}
}
