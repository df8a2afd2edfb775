using UnityEngine;

public class remove_arrow : MonoBehaviour {
	public bool is_next_active;
	public GameObject next_chunk;
	public GameObject current_chunk;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER)) 
		{
						// Destroy takes effect at the end of the frame, so the lines after it
						// still run.
						Destroy (gameObject);
						// The current chunk is hidden only when a next chunk exists and
						// is_next_active is set.
						if (is_next_active && next_chunk!=null) {
								next_chunk.SetActive (true);
				current_chunk.SetActive(false);
						}
				}
	}
}
