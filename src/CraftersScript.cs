/*
 * Walks this character's NavMeshAgent to its party stand place; the agent is found in Start, so
 * CraftersGoParty works only after Start.
 */
using UnityEngine;
using UnityEngine.AI;

public class CraftersScript : MonoBehaviour
{
    private NavMeshAgent agent;

    public Transform CraftersPartyStandPlace;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    public void CraftersGoParty()
    {
        agent.SetDestination(CraftersPartyStandPlace.position);
    }
}
