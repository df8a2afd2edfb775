using UnityEngine;

public class boatFollow : MonoBehaviour
{
    public Transform target; //for the boat that the player is in
    NavMeshAgent agent;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // The path is recomputed every frame so the agent keeps up with a moving target.
        agent.SetDestination(target.position);
    }
}
