/*
 * Each frame, activates the inactive hint at currentHintnumber once its IsAcTive flag is set and
 * the session kill count reaches its enemiesNeedtokilled.
 */
using UnityEngine;

public class HintsSerialActivation : MonoBehaviour {

	public HintDesc[] Hints;
	public int currentHintnumber;
	bool flag = true;



	void Start () {



	
	}
	
	// Update is called once per frame
	void Update () {
		if(Hints[currentHintnumber].IsAcTive && Hints[currentHintnumber].enemiesNeedtokilled <= Constants.enemieskilledinSession && !(Hints[currentHintnumber].gameObject.activeSelf))
		{
			Hints[currentHintnumber].gameObject.SetActive (true);
		}
	}
}
