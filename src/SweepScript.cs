using UnityEngine;
using UnityEngine.AI;

public class SweepScript : MonoBehaviour
{
    private NavMeshAgent agent;
    private Vector3 origin;

    public bool active;
    public bool Snapped;
    public float BrokenTime;

    public AILocationSelectorScript wanderer;
    public Transform wanderTarget;
    public Transform SweepPartyStandPlace;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        origin = transform.position;
    }

    public void SweepGoParty()
    {
        agent.SetDestination(SweepPartyStandPlace.position);
    }

    public void GoHome()
    {
        agent.SetDestination(origin);
    }

    public void Wander()
    {
        wanderer.GetNewTarget();
        agent.SetDestination(wanderTarget.position);
    }
}
