/*
 * Walks this character's NavMeshAgent to its party stand place. GivenMapBack is only stored here,
 * and nothing in this class reads it.
 */
using UnityEngine;
using UnityEngine.AI;

public class WallaceGarmanScript : MonoBehaviour
{
    private NavMeshAgent agent;

    public bool GivenMapBack;

    public Transform WallaceGarmanPartyStandPlace;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    public void WallaceGarmanGoParty()
    {
        agent.SetDestination(WallaceGarmanPartyStandPlace.position);
    }
}
