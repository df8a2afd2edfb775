/*
 * A tenth of a second after start, shows the attack buttons that fit the stored escape level.
 * Levels up to handLevel show the hand button. From batLevel up to just below comboLevel, the bat
 * replaces the hand. comboLevel and above also add the combo button.
 */
using UnityEngine;

public class enableCombo : MonoBehaviour {

	public GameObject ComboButton,HandButton,BatButton;
	public GameObject Bat;
	public int comboLevel, handLevel,batLevel;
	// Use this for initialization
	void Start () {
		Invoke ("EnableCombo", 0.1f);
		}
	
	// Update is called once per frame
	void Update () {
	
	}


	void EnableCombo()
	{
		if (PreferenceManager.getEscapeLevel () <= handLevel) {
			HandButton.SetActive (true);
				}
		else if (PreferenceManager.getEscapeLevel () >= batLevel && PreferenceManager.getEscapeLevel () < comboLevel) {
			HandButton.SetActive (false);
			BatButton.SetActive (true);
			Bat.SetActive (true);
				}
		else if (PreferenceManager.getEscapeLevel () >= comboLevel) {
			HandButton.SetActive (false);
			BatButton.SetActive (true);
			ComboButton.SetActive (true);
			Bat.SetActive (true);
				}
	}
}
