/*
 * Always hides obj2 at start. On level 12 it also hides obj1 and keeps it hidden, turning both off
 * whenever obj1 turns up active there.
 */
using UnityEngine;


public class offOnLevel12 : MonoBehaviour
{
	
	public GameObject obj1;
	public GameObject obj2;
	
	void Start ()
	{
		if (Constants.Selected_Level == 12) {
			obj1.SetActive (false);
		}
		obj2.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (obj1.activeSelf == true && Constants.Selected_Level == 12){
			obj1.SetActive (false);
			obj2.SetActive (false);
		}
	}
}
