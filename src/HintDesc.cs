/*
 * Shows a hint GUI when a player-tagged collider enters this trigger, but only at escape level 3;
 * its ExampleGui gets the exterior camera and the first enemy-tagged object as target.
 */
using UnityEngine;

public class HintDesc : MonoBehaviour {

	public GameObject GuiObject;
	public Camera CameraExterior;

	public string desc;
	public bool ShoutIconHint;
	public bool EnemyKillTutorial1;
	public bool JumpHint;
	public bool IsAcTive;
	public int enemiesNeedtokilled;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnTriggerEnter(Collider other) {


	   if(other.tag == Constants.TANK3D_TAG_PLAYER)
		   {
				if(GuiObject != null && PreferenceManager.getEscapeLevel() == 3)
				{
					GuiObject.SetActive(true);
					ExampleGui eg = GuiObject.GetComponent<ExampleGui>();
					eg.camera = CameraExterior;
					eg.target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ENEMY).transform;
				}
		   }
		
	}

}
