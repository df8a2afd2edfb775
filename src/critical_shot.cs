using UnityEngine;

public class critical_shot : MonoBehaviour {


	public critical_shot(){
	}


	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	void OnEnable()
	{

		// Skips starting a second pulse while one is still running, so re-enabling does not stack
		// tweens.
		if (!LeanTween.isTweening (gameObject)) {
						// Ping-pong with a loop count of 6 gives a fixed number of grow and shrink
						// passes.
						LeanTween.scale (gameObject, new Vector3 (1.41236f, 1.41236f, 1.41236f), 0.5f).setLoopPingPong ().setLoopCount (6);
		
				}
	}
	

	
}
