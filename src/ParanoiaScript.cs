/*
 * Drives a NavMesh wanderer that chases the player on sight and, on touching them, takes the map
 * and hides the minimap, after which it never chases again. Update runs the timers, sets the speed
 * and freezes the agent; FixedUpdate decides on each physics step whether to chase, resume
 * wandering or head to the party spot. Wander, TargetPlayer and ParanoiaGoParty share coolDown and
 * PlayerSpotted, so a lost sight line only sends the agent away once coolDown has run out.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class ParanoiaScript : MonoBehaviour
{
    // AI stuff

    NavMeshAgent NavAgent;

    AudioSource Audio;
    public AudioClip audTakeMap;

    public bool PlayerSpotted;
    public bool MapStolen;

    /// <summary>
    /// Seconds before FixedUpdate may change the route: Wander and ParanoiaGoParty set it to 1, and
    /// TargetPlayer sets it to 0.1.
    /// </summary>
    float coolDown = 0f;

    public float standCool = 0f;

    public AILocationSelectorScript AILoc;

    public Transform WanderTarget;

    public FloodEvent FloodEvent;

    public PartyEvent PartyEvent;
    public Transform ParanoiaStandPlace;

    public TheTestScript TheTest;

    public Transform playerTransform;
    public PlayerScript playerScript;

    public GameObject MiniMap;

    public WallaceGarmanScript wallaceGarmanScript;

    /// <summary>
    /// Set only when the map is taken, so before that a standing agent is moved on only by the
    /// standCool timer.
    /// </summary>
    bool Wandering;

    void Start()
    {
        // AI

        NavAgent = GetComponent<NavMeshAgent>();

        Audio = GetComponent<AudioSource>();
        
        Wander();
    }

    void Update()
    {
        if (standCool >= 0 & (transform.position - NavAgent.destination).magnitude <= 5f & !wallaceGarmanScript.GivenMapBack)
        {
            standCool += 1f * Time.deltaTime;
        }

        // Example: an agent idling within 5 units of its destination reaches 15 after 15 seconds
        // and picks a new hallway; once the map is given back, both checks stop.
        if (standCool >= 15 & !wallaceGarmanScript.GivenMapBack)
        {
            Wander();
        }

        // The cooldown is frozen while TheTest.Spotted is true, so route changes that wait on it
        // are held too.
        if (coolDown > 0 & !TheTest.Spotted)
        {
            coolDown -= 1f * Time.deltaTime;
        }

        // This runs every frame, so it overrides the speeds set in Wander, but not the chase speed
        // set in TargetPlayer.
        if (FloodEvent.started & !PlayerSpotted)
        {
            NavAgent.speed = 6.5f;
        } else if (!PlayerSpotted)
        {
            NavAgent.speed = 13f;
        }

        if (TheTest.Spotted & TheTest.Activated)
        {
            NavAgent.isStopped = true;
        } else
        {
            NavAgent.isStopped = false;
        }
    }

    void FixedUpdate()
    {
        Vector3 direction = playerTransform.position - transform.position;

        // The & operators bind tighter than &&, so the tag and flag tests run only after the ray
        // hits. A clear line to the player restarts the chase only while the map is neither taken
        // nor given back and the cloak is off.
        if (Physics.Raycast(transform.position, direction, out RaycastHit hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" & !MapStolen & !wallaceGarmanScript.GivenMapBack & !playerScript.InvisCloakOn)
        {
            TargetPlayer();
        } else if (PlayerSpotted & coolDown <= 0)
        {
            // Sight was lost mid-chase: 0.1 s after the last TargetPlayer, the agent leaves for
            // the party spot or a new hallway.
            if (PartyEvent.started)
            {
                ParanoiaGoParty();
            } else
            {
                Wander();
            }
        }

        // After the map is taken, an agent slowed to speed 1 or less re-routes as soon as coolDown
        // allows instead of waiting for standCool.
        if (NavAgent.velocity.magnitude <= 1 & coolDown <= 0 & Wandering)
        {
            if (PartyEvent.started)
            {
                ParanoiaGoParty();
            }
            else
            {
                Wander();
            }
        }
    }

    public void Wander()
    {
        AILoc.GetNewTargetHallway();
        NavAgent.SetDestination(WanderTarget.position);
        standCool = 0;
        PlayerSpotted = false;
        // Gives the new path one second before the idle check in FixedUpdate can replace it, while
        // the agent may still be near zero speed.
        coolDown = 1f;
        if (FloodEvent.started)
        {
            NavAgent.speed = 6.5f;
        }
        else
        {
            NavAgent.speed = 13f;
        }
    }

    void TargetPlayer()
    {
        NavAgent.SetDestination(playerTransform.position);
        coolDown = 0.1f;
        PlayerSpotted = true;
        // Chase speed is 18, or 13 during a flood; Update leaves it alone while PlayerSpotted is
        // true.
        if (FloodEvent.started)
        {
            NavAgent.speed = 13f;
        }
        else
        {
            NavAgent.speed = 18f;
        }
    }

    public void OnTriggerEnter(Collider characterCollider)
    {
        // This is the same guard as the sight test, so contact does nothing once the map is taken
        // or given back, or while the cloak is on.
        if (characterCollider.transform.tag == "Player" & !MapStolen & !wallaceGarmanScript.GivenMapBack & !playerScript.InvisCloakOn)
        {
            MapStolen = true;
            Audio.PlayOneShot(audTakeMap);
            Wandering = true;

            if (MiniMap.activeSelf == true)
            {
                MiniMap.SetActive(false);
            }

            if (PartyEvent.started)
            {
                ParanoiaGoParty();
            }
            else
            {
                Wander();
            }
        }
    }
    public void ParanoiaGoParty()
    {
        // standCool is not reset here, so standing near the party spot for 15 seconds still
        // triggers Wander unless the map was given back.
        NavAgent.SetDestination(ParanoiaStandPlace.position);
        PlayerSpotted = false;
        coolDown = 1f;
    }
}
