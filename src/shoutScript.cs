/*
 * Pulses the shout sprite's scale from start. When pressed, it pays a bribe if the stored cash
 * covers BribeMoney. Paying hides this object and takes the first object found tagged as an enemy
 * off patrol and AI control. That enemy is sent idling toward Position with a near-still Translate
 * value, and the money is deducted. Without enough cash, the bribe text shows for two seconds
 * instead.
 */
using UnityEngine;

public class shoutScript : MonoBehaviour {

	public Transform Position;
	public GameObject BribedSoldier;
	public GameObject ShoutSprite,BribeText;
	public int BribeMoney = 50;
	// Use this for initialization
	void Start () {
	
		iTween.ScaleTo(ShoutSprite,iTween.Hash("scale",new Vector3(1.1f,1.1f,1.1f),"time",0.5f,"islocal",true,"isloop",true,"looptype",iTween.LoopType.pingPong));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnShoutPressed()
	{

		if (PreferenceManager.getPlayerCash() >= BribeMoney) {
						gameObject.SetActive (false);
						// bribe code
						BribedSoldier = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_ENEMY);
						if (BribedSoldier != null) {
								BribedSoldier.GetComponent<EnemyPetrol> ().enabled = false;
								BribedSoldier.GetComponent<MoveToIdlePosition> ().enabled = true;
								BribedSoldier.GetComponent<NavMeshAgent> ().destination = Position.position;
								BribedSoldier.GetComponent<AIController> ().enabled = false;
								BribedSoldier.GetComponent<Animator> ().SetFloat ("Translate", 0.01f); 
						}
		
					PreferenceManager.setPlayerCash(PreferenceManager.getPlayerCash() - BribeMoney);
				}
		else {
						BribeText.SetActive(true);
						Invoke ("DisableText", 2f);
					}
	}
	
	public void DisableText(){
		BribeText.SetActive (false);
	}

}
