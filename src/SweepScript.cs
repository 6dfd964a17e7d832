using UnityEngine;
using UnityEngine.AI;

public class SweepScript : MonoBehaviour
{
    private NavMeshAgent agent;
    private Vector3 origin;

    public bool active;
    public bool Snapped;
    public float BrokenTime;

    public float waitTime;
    public float activeTime;
    public float coolDown;

    public AILocationSelectorScript wanderer;
    public Transform wanderTarget;
    public Transform SweepPartyStandPlace;
    public PartyEvent PartyEvent;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        origin = transform.position;
        coolDown = waitTime;
    }

    void Update()
    {
        // He rests at home for waitTime, then sweeps the school for activeTime, over and over.
        // During the party he keeps his stand place, and its end sends him on.
        if (coolDown > 0f)
        {
            coolDown -= Time.deltaTime;
        }
        else if (!active)
        {
            active = true;
            coolDown = activeTime;
            if (!PartyEvent.started)
            {
                Wander();
            }
        }
        else
        {
            active = false;
            coolDown = waitTime;
            if (!PartyEvent.started)
            {
                GoHome();
            }
        }

        // While active, each arrival sends him somewhere new.
        if (active & !PartyEvent.started && (transform.position - agent.destination).magnitude <= 5f)
        {
            Wander();
        }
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
