/*
 * Sets angry when a ray cast from two units above the principal first hits the player while the
 * player's guilt is above zero. PrincipalGoParty walks him to his party stand place.
 */
using UnityEngine;
using UnityEngine.AI;

public class PrincipalScript : MonoBehaviour
{
    private NavMeshAgent agent;

    public bool angry;
    public bool billySeen;

    public PlayerScript playerScript;
    public Transform PrincipalPartyStandPlace;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void FixedUpdate()
    {
        // A guilty player in his sight makes him angry; Billy's catch calms him again.
        Vector3 direction = playerScript.transform.position - transform.position;
        // Layer mask 3 limits the ray to layers 0 and 1, and triggers are ignored. Since && binds
        // looser than &, the guilt test pairs with the tag test. Nothing in this class sets angry
        // back to false.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out RaycastHit hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" & playerScript.guilt > 0)
        {
            angry = true;
        }
    }

    public void PrincipalGoParty()
    {
        agent.SetDestination(PrincipalPartyStandPlace.position);
    }
}
