using UnityEngine;
using UnityEngine.AI;

public class PrincipalScript : MonoBehaviour
{
    private NavMeshAgent agent;

    public bool angry;
    public bool billySeen;

    public Transform PrincipalPartyStandPlace;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    public void PrincipalGoParty()
    {
        agent.SetDestination(PrincipalPartyStandPlace.position);
    }
}
