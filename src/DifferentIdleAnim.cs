using UnityEngine;

public class DifferentIdleAnim : MonoBehaviour {

	public Animator anim;
	// Use this for initialization
	void Start () {
		Invoke("SetIdleAnim",2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetIdleAnim()
	{
		// The integer overload excludes the upper bound, so this yields 0, 1 or 2.
		anim.SetFloat("Translate",Random.Range(0,3));
	}
}
