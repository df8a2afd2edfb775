using UnityEngine;
using System.Collections;

public class skulleyeanimat : MonoBehaviour {
	public float waittime;
	public GameObject eye;
	bool flag;
	// Use this for initialization
	void Start () {
		StartCoroutine (eyeAnimation ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator  eyeAnimation()
	{
		while (true) {
						// Toggles the eye every waittime seconds; a waittime of 0 toggles it once
						// per frame.
						eye.SetActive(!flag);
						flag = !flag;
						yield return new WaitForSeconds(waittime);
				}
	}
}
