/*
 * Runs a wandering character that becomes a burst-moving chaser once Angry is called. While angry,
 * Move fires every 2.5 seconds, plays a slap and gives a short burst of movement, and he follows
 * the player by sight or by Hear. GiveTablet stops him and sets the next Move 45 or 46 seconds
 * away; until then the tablet noise loops, and that Move takes the tablet away.
 * ActivateAntiHearing makes him wander and ignore sounds for a given number of seconds. Whenever
 * the test character is spotted and activated, his agent is held still.
 */
using UnityEngine;
using UnityEngine.AI;

public class JakcScript : MonoBehaviour
{
    public AILocationSelectorScript wanderer;
    public Transform wanderTarget;

    private NavMeshAgent JakcAgent;
    private AudioSource JakcAudio;
    public AudioSource JakcAudio2;
    public AudioClip audTabletForMe;
    public AudioClip audTabletNoises;
    public AudioClip SLAP;

    public bool HasTablet;
    public bool WatchingTablet;

    public bool antiHearing;
    public float antiHearingTime;
    public float timeToMove;

    /// <summary>
    /// FixedUpdate steps left in the burst after a Move; 10 normally, 6 during the flood event.
    /// </summary>
    private float moveFrames;

    public Animator JakcAnim;
    public Animator JakcHeadAnim;

    public FloodEvent FloodEvent;
    public TheTestScript TheTest;

    public float coolDown;
    /// <summary>
    /// Lowest priority Hear accepts; Wander and TargetPlayer reset it to 0.
    /// </summary>
    private float currentPriority;

    public bool angry;

    public Vector3 previous;
    public float speed;

    public Transform player;
    public PlayerScript playerScript;
    public bool seesPlayer;

    private void Start()
    {
        JakcAgent = GetComponent<NavMeshAgent>();
        JakcAudio = GetComponent<AudioSource>();
        Wander();
    }

    private void Update()
    {
        // Each time both sources fall silent the tablet noise starts again, so it loops for as
        // long as he holds the tablet.
        if(HasTablet & !JakcAudio.isPlaying & !JakcAudio2.isPlaying)
        {
            WatchingTablet = true;
            JakcAnim.SetBool("WatchingTabletAnim", true);
            JakcAudio2.PlayOneShot(audTabletNoises);
        }

        if (coolDown > 0 & !TheTest.Spotted)
            coolDown -= 1f * Time.deltaTime;

        if (timeToMove > 0 & angry & (!TheTest.Spotted || !TheTest.Activated))
            timeToMove -= 1f * Time.deltaTime;

        // Move resets timeToMove to 2.5, so this fires every 2.5 seconds while he is angry, or
        // after the 45–46 seconds GiveTablet sets.
        if (timeToMove <= 0f & angry & (!TheTest.Spotted || !TheTest.Activated))
            Move();

        if (antiHearingTime > 0)
            antiHearingTime -= 1f * Time.deltaTime;
        else
            antiHearing = false;

        // Speed is set here only when calm; FixedUpdate controls it while he is angry.
        if (FloodEvent.started & !angry)
            JakcAgent.speed = 8f;
        else if (!FloodEvent.started & !angry)
            JakcAgent.speed = 15f;

        if (TheTest.Spotted && TheTest.Activated)
        {
            JakcAgent.isStopped = true;
        }
        else
            JakcAgent.isStopped = false;

    }

    void FixedUpdate()
    {
        // While he holds the tablet, neither branch runs, so the 0 speed set by GiveTablet stays.
        if (moveFrames > 0 & !HasTablet & angry)
        {
            moveFrames--;
            JakcAgent.speed = speed;
        }
        else if (moveFrames <= 0 & !HasTablet & angry)
        {
            JakcAgent.speed = 0;
        }

        RaycastHit hit;

        Vector3 Direction = player.position - transform.position;

        // The ray starts 2 units up; the other checks run only when it hits, and the first thing
        // hit must be the player.
        if (Physics.Raycast(transform.position + Vector3.up *2f, Direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" & angry & !playerScript.InvisCloakOn)
        {
            seesPlayer = true;
            TargetPlayer();
        }
        else
        {
            seesPlayer = false;
        }

        // When calm, nearly stationary and off cooldown, he picks a new wander target.
        if (JakcAgent.velocity.magnitude <= 1 & coolDown <= 0 & !angry)
            Wander();
    }

    void Wander()
    {
        wanderer.GetNewTarget();
        JakcAgent.SetDestination(wanderTarget.position);

        coolDown = 1f;
        currentPriority = 0f;
    }

    public void TargetPlayer()
    {
        JakcAgent.SetDestination(player.position);

        coolDown = 1f;
        currentPriority = 0f;
    }

    void Move()
    {
        // Unmoved since the last Move and off cooldown: wander to get unstuck.
        if (transform.position == previous & coolDown < 0f)
        {
            Wander();
        }

        if (FloodEvent.started)
        {
            moveFrames = 6f;
        }
        else if (!FloodEvent.started)
        {
            moveFrames = 10f;
        }

        timeToMove = 2.5f;
        // Moving ends tablet watching: the flags and animation are cleared and the looping noise
        // on the second source is stopped.
        HasTablet = false;
        WatchingTablet = false;
        JakcAnim.SetBool("WatchingTabletAnim", false);
        previous = transform.position;
        JakcAudio.PlayOneShot(SLAP);
        JakcAnim.SetTrigger("Slap");
        JakcAudio2.Stop();

    }

    public void Hear(Vector3 soundLocation, float priority)
    {
        if(angry)
        {
            // Sounds are ignored while anti-hearing or holding the tablet, and when their priority
            // is below the current one.
            if (!antiHearing & !HasTablet && priority >= currentPriority)
            {
                JakcAgent.SetDestination(soundLocation);
                currentPriority = priority;
                JakcHeadAnim.SetTrigger("Notice");
            }
            else
                JakcHeadAnim.SetTrigger("Confused");
        }
    }

    public void ActivateAntiHearing(float t)
    {
        Wander();
        antiHearing = true;
        antiHearingTime = t;
    }

    public void GiveTablet()
    {
        JakcAnim.SetTrigger("Tablet");
        JakcAudio.PlayOneShot(audTabletForMe);

        // An integer range, so the result is 45 or 46 seconds.
        timeToMove = Random.Range(45, 47);
        HasTablet = true;

        JakcAgent.speed = 0f;
    }
    public void Angry()
    {
        angry = true;
        currentPriority = 0f;
    }
}
