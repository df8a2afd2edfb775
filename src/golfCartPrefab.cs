/*
 * enableCamera turns the camera object on. movePlayer activates the obstacles listed on the
 * cartDrive of the drivePt-tagged object and sends the given character's NavMesh agent to
 * DrivePoint with PlayerFollowing on. It then sets the static movinfForcart flag and enables every
 * collider on EnemyColRef plus DrivePoint's collider.
 */
using UnityEngine;

public class golfCartPrefab : MonoBehaviour {

	public GameObject GolfCart,camera,DrivePoint,EnemyColRef;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void enableCamera()
	{
		camera.SetActive (true);
	}

	public void movePlayer(GameObject obj)
	{
				GameObject[] obst = GameObject.FindGameObjectWithTag ("drivePt").GetComponent<cartDrive> ().navMash_obst;
				for (int j = 0; j<obst.Length; j++) {obst[j].SetActive(true);}
				obj.GetComponent<NavMeshAgent> ().destination = DrivePoint.transform.position;
				var animeControl = obj.GetComponent<Animator> ();
				animeControl.SetBool ("PlayerFollowing", true);
				Constants.movinfForcart = true;
		Collider[] array_cols = EnemyColRef.gameObject.GetComponents<Collider>();
		for (int j = 0; j < array_cols.Length; j++ )
			array_cols[j].enabled = true;
		DrivePoint.GetComponent<Collider>().enabled = true;
	}


}
