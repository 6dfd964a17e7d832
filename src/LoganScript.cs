/*
 * Moves a wandering character who, once per active period of the Gotta Sweep, drops a puddle at
 * WaterPlacePos and whistles for 7 seconds, unless the party event has started. When he sees the
 * sweeper snapped and his audio is idle, he plays one of three wince clips. During the party event
 * he goes to his party stand spot instead of wandering.
 */
using UnityEngine;
using UnityEngine.AI;

public class LoganScript : MonoBehaviour
{
    public float coolDown;
    private NavMeshAgent Nav;

    public bool Whistled;
    public AILocationSelectorScript wanderer;
    public Transform wanderTarget;

    public Transform LoganPartyStandPlace;
    public PartyEvent PartyEvent;
    public FloodEvent FloodEvent;

    public TheTestScript TheTest;

    public GameObject PuddlePrefab;
    public Transform WaterPlacePos;
    public bool PlacedWater;

    public SpriteRenderer spriteR;
    public Sprite Whistle;
    public Sprite Idle;

    public SweepScript GottaSweepScript;

    public AudioSource audioDevice;
    public AudioClip audWhistle;
    public AudioClip[] audWince = new AudioClip[3];

    public Transform sweepTransform;

    /// <summary>
    /// Seconds the whistle sprite stays up; Oops sets it to 7.
    /// </summary>
    public float WhistleTimer;

    void Start()
    {
        Nav = GetComponent<NavMeshAgent>();
        Wander();
    }


    void Update()
    {
        if (coolDown > 0 & !TheTest.Spotted)
            coolDown -= 1f * Time.deltaTime;

        // PlacedWater latches after one puddle and is cleared only once the sweeper becomes
        // inactive.
        if (GottaSweepScript.active & !PlacedWater & !PartyEvent.started)
        {
            PlacedWater = true;
            GameObject g = Instantiate(PuddlePrefab, WaterPlacePos.position, transform.rotation);
            g.tag = "GottaSweepPuddle";
            Oops();
        }

        if (!GottaSweepScript.active)
            PlacedWater = false;

        // Speed is set every frame: 8 during the flood event, 15 otherwise.
        if (FloodEvent.started)
            Nav.speed = 8f;
        else if (!FloodEvent.started)
            Nav.speed = 15f;

        if (WhistleTimer > 0 & Whistled)
        {
            WhistleTimer -= 1f * Time.deltaTime;
            spriteR.sprite = Whistle;
        }

        if (WhistleTimer <= 0 & Whistled)
        {
            Whistled = false;
            spriteR.sprite = Idle;
        }

        if (TheTest.Spotted && TheTest.Activated)
        {
            Nav.isStopped = true;
        }
        else
            Nav.isStopped = false;
    }

    void FixedUpdate()
    {
        RaycastHit hit;

        Vector3 Direction = sweepTransform.position - transform.position;

        // Finds the sweeper by name with the first thing the ray hits; requiring idle audio keeps
        // winces from overlapping. Random.Range(0, 3) picks one of the three clips.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, Direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.name == "Gotta Sweep" & GottaSweepScript.Snapped & !audioDevice.isPlaying)
        {
            int rand = Random.Range(0, 3);
            audioDevice.PlayOneShot(audWince[rand]);
        }

        // Nearly stationary and off cooldown: he heads to the party spot if the party event has
        // started, otherwise he wanders.
        if (Nav.velocity.magnitude <= 1 & coolDown <= 0)
        {


            if (PartyEvent.started)
                LoganGoParty();
            else
                Wander();
        }
    }

    void Wander()
    {
        wanderer.GetNewTarget();
        Nav.SetDestination(wanderTarget.position);
        coolDown = 1f;
    }

    public void LoganGoParty()
    {
        Nav.SetDestination(LoganPartyStandPlace.position);
        coolDown = 1f;
    }

    void Oops()
    {
        spriteR.sprite = Whistle;
        audioDevice.PlayOneShot(audWhistle);
        Whistled = true;
        WhistleTimer = 7f;
    }
}
