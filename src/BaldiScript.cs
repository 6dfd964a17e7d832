using UnityEngine;
using UnityEngine.AI;

public class BaldiScript : MonoBehaviour
{
    private NavMeshAgent agent;
    private float currentPriority;

    public bool HeadphonesOn;
    public bool antiHearing;
    public float antiHearingTime;

    public bool CoveredInJuice;
    public float JuiceTime;
    public bool AppleEating;

    public Transform player;
    public Transform IvyTeleportPlace;
    public Transform BaldiPartyStandPlace;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        if (antiHearingTime > 0f)
        {
            antiHearingTime -= 1f * Time.deltaTime;
        }
        else
        {
            antiHearing = false;
        }

        // The juice holds him still until JuiceTime runs out.
        if (JuiceTime > 0f)
        {
            JuiceTime -= 1f * Time.deltaTime;
            agent.isStopped = true;
        }
        else if (CoveredInJuice)
        {
            CoveredInJuice = false;
            agent.isStopped = false;
        }

        // Once he reaches what he heard, any sound counts again.
        if ((transform.position - agent.destination).magnitude <= 5f)
        {
            currentPriority = 0f;
        }
    }

    void FixedUpdate()
    {
        // He chases the player on sight, as TEXE does; then any sound counts again.
        Vector3 direction = player.position - transform.position;
        if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out RaycastHit hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player")
        {
            agent.SetDestination(player.position);
            currentPriority = 0f;
        }
    }

    /// <summary>
    /// He walks to a sound at least as important as the one he is following, unless he wears
    /// headphones or is muffled.
    /// </summary>
    public void Hear(Vector3 soundLocation, float priority)
    {
        if (!HeadphonesOn & !antiHearing && priority >= currentPriority)
        {
            agent.SetDestination(soundLocation);
            currentPriority = priority;
        }
    }

    public void ActivateAntiHearing(float t)
    {
        antiHearing = true;
        antiHearingTime = t;
    }

    public void JuiceBottle()
    {
        CoveredInJuice = true;
        JuiceTime = 10f;
        agent.isStopped = true;
    }

    public void IvyTeleport()
    {
        agent.Warp(IvyTeleportPlace.position);
    }

    public void BaldiGoParty()
    {
        agent.SetDestination(BaldiPartyStandPlace.position);
    }
}
