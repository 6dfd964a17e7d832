/*
 * Drives a food-asking character on a NavMeshAgent through a timed cycle. She waits idle for a
 * random 120–180 seconds, then starts wanting food and walks to the player when she can see them.
 * On touching the player she asks for food and goes home, where a countdown text shows the 180
 * seconds she gives. If that runs out she turns angry: after each slap sound she moves in a short
 * burst, and she chases the player by sight or by sounds passed to Hear. Catching the player while
 * angry traps them for 15 seconds; the public Reset ends a request with thanks.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class IvyTomsonScript : MonoBehaviour
{
    private NavMeshAgent agent;

    public AudioSource Audio;
    public AudioClip audAskForFood;
    public AudioClip slap;
    public AudioClip audThanks;

    public Transform player;
    public Transform playerPosPlace;
    public PlayerScript ps;

    /// <summary>
    /// Seconds before FixedUpdate may pick a new wander target; it counts down only while she is
    /// not stopped and the test character is not spotted, and Wander sets it back to 1.
    /// </summary>
    public float wanderCool;
    public float TrapTimer;

    /// <summary>
    /// Position at the last slap; if she has not moved by the next slap, Slap makes her wander so
    /// she does not stay stuck.
    /// </summary>
    private Vector3 previous;
    public bool Trapped;

    public BaldiScript baldiScript;
    public TEXEScript TEXEScript;
    public JakcScript JakcScript;

    public TheTestScript TheTest;
    /// <summary>
    /// True while she is idle at home; Update keeps the agent stopped as long as it is set.
    /// </summary>
    private bool Stop;

    public bool angry;
    public bool AskedForFood;
    public bool WantsFood;

    /// <summary>
    /// Seconds until the next Slap while angry; Slap sets it back to 1.5, so slaps repeat every 1.5
    /// seconds.
    /// </summary>
    public float timeToSlap;
    public float timeToGiveFood;

    public float StopTimer;
    private Vector3 originalPosition;
    /// <summary>
    /// Lowest priority a sound must reach for Hear to redirect her; Wander and TargetPlayer drop it
    /// to 0 while she is angry.
    /// </summary>
    private float currentPriority;
    public Animator IvyAnim;
    public Animator IvyHeadAnimation;

    public float speed;
    public bool seesPlayer;

    public FloodEvent FloodEvent;

    /// <summary>
    /// FixedUpdate steps left in the current burst; while it is above zero the angry agent moves at
    /// speed, then its speed drops to 0.
    /// </summary>
    private float moveFrames;

    public Text timerText;
    public DoorScript ivyDoor;
    private GameControllerScript gc;

    public GameObject StuckScreen;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        Stop = true; // Ivy wants to stop...
        // Idle wait before she wants food, for example 150 seconds, after which Update sets
        // WantsFood and lets the agent move.
        StopTimer = Random.Range(120f, 180f);

        // Home point: she returns here after asking, and the agent is warped here when she traps
        // the player.
        originalPosition = transform.position;

        gc = FindObjectOfType<GameControllerScript>();
    }

    void Update()
    {
        if (Stop)
            agent.isStopped = true;

        if (StopTimer > 0)
            StopTimer -= 1f * Time.deltaTime;

        if (StopTimer <= 0 & !WantsFood)
        {
            WantsFood = true;
            Stop = false;
            agent.isStopped = false;
        }

        // Angry and food timers pause only while the test character is both spotted and activated.
        if (timeToSlap > 0 & angry & (!TheTest.Spotted || !TheTest.Activated))
        {
            timeToSlap -= 1f * Time.deltaTime;
        }

        if (timeToSlap <= 0 & angry & (!TheTest.Spotted || !TheTest.Activated))
            Slap();

        if (timeToGiveFood > 0 & WantsFood & AskedForFood & (!TheTest.Spotted || !TheTest.Activated))
        {
            timeToGiveFood -= 1f * Time.deltaTime;
        }

        // Request unanswered in time: she turns angry, and the countdown text is hidden.
        if (timeToGiveFood <= 0 & WantsFood & AskedForFood & (!TheTest.Spotted || !TheTest.Activated))
        {
            angry = true;
            timerText.gameObject.SetActive(false);
        }

        if (wanderCool > 0 & !Stop & !TheTest.Spotted)
            wanderCool -= 1f * Time.deltaTime;

        // Once the asking clip has finished, this sends her home each frame and shows the
        // countdown until the request ends or she is angry.
        if (!Audio.isPlaying & AskedForFood  & WantsFood & !angry)
        {
            agent.SetDestination(originalPosition);
            timerText.gameObject.SetActive(true);
        }

        if (TrapTimer > 0 & Trapped)
            TrapTimer -= 1f * Time.deltaTime;

        // Trap over: frees the player, lets BaldiScript teleport, re-rolls the idle wait and
        // clears the request; Stop stays set from the trap, so she remains still at home.
        if (TrapTimer <= 0 & Trapped)
        {
            Trapped = false;
            ps.StuckByIvy = false;
            TeleportBaldi();
            IvyAnim.SetTrigger("Idle");
            angry = false;
            StopTimer = Random.Range(120f, 180f);
            WantsFood = false; AskedForFood = false;
            StuckScreen.SetActive(false);

        }

            // Decides the final stopped state each frame, after the steps above have set it, from
            // only the test character and Stop.
            if (TheTest.Spotted && TheTest.Activated || Stop)
                agent.isStopped = true;
            else
                agent.isStopped = false;

        // Rounds up, so 12.3 seconds left shows as "13 Seconds".
        timerText.text = Mathf.CeilToInt(timeToGiveFood).ToString() + " Seconds";
    }

    void FixedUpdate()
    {
        if (moveFrames > 0 & angry)
        {
            moveFrames--;
            agent.speed = speed;
        }
        else if (moveFrames <= 0 & angry)
        {
            agent.speed = 0;
        }

        RaycastHit hit;

        Vector3 Direction = player.position - transform.position;

        // Casts from 2 units above her toward the player; && is evaluated after &, so hit is read
        // only when the ray hit something. The player must be the first thing hit, she must be
        // angry and the cloak must be off.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, Direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" & angry & !ps.InvisCloakOn)
        {
            seesPlayer = true;
            TargetPlayer();
        }
        else
        {
            seesPlayer = false;
        }

        if (agent.velocity.magnitude <= 1 & wanderCool <= 0 & !angry)
        {
            Wander();
        }

        RaycastHit hit2;

        Vector3 Direction2 = player.position - transform.position;

        // Food seeking: while calm, wanting food and not yet having asked, she heads for a visible
        // player so the trigger contact can start the request.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, Direction2, out hit2, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit2.transform.tag == "Player" & !angry & WantsFood & !AskedForFood & !ps.InvisCloakOn)
        {

            TargetPlayer();
        }
    }

    void AskForFood()
    {
        Audio.PlayOneShot(audAskForFood);
        timeToGiveFood = 180f;
        AskedForFood = true;
        agent.SetDestination(originalPosition);
    }

    void Wander()
    {
        // The selector's own position becomes the destination after GetNewTarget is called on it.
        AILocationSelectorScript locm = FindObjectOfType<AILocationSelectorScript>();
        locm.GetNewTarget();
        agent.SetDestination(locm.transform.position);
        wanderCool = 1f;

        if (angry)
            currentPriority = 0f;
    }

    void TargetPlayer()
    {
        agent.SetDestination(player.position);

        if (angry)
            currentPriority = 0f;
    }

    void Slap()
    {
        if (transform.position == previous & wanderCool < 0f)
        {
            Wander();
        }

        // Bursts are 6 steps during the flood event and 10 otherwise.
        if(FloodEvent.started)
        {
            moveFrames = 6f;
        }
        else if(!FloodEvent.started)
        {
            moveFrames = 10f;
        }

        timeToSlap = 1.5f;
        previous = transform.position;
        Audio.PlayOneShot(slap);
        IvyAnim.SetTrigger("slap");
    }

    public void Hear(Vector3 soundLocation, float priority)
    {
        if (angry)
        {
            // Equal or higher priority replaces the current target; a quieter sound only plays the
            // confused head animation.
            if (priority >= currentPriority)
            {
                agent.SetDestination(soundLocation);
                currentPriority = priority;
                IvyHeadAnimation.SetTrigger("Notice");
            }
            else
                IvyHeadAnimation.SetTrigger("Confused");
        }
    }

    void OnTriggerEnter(Collider ivyCollider)
    {
        // Angry with a request pending and not already trapping: she warps home, moves the player
        // to playerPosPlace and holds them for 15 seconds.
        if(ivyCollider.name == "Player" & angry & AskedForFood & !Trapped)
        {
            agent.Warp(originalPosition);
            player.position = playerPosPlace.position;

            ps.StuckByIvy = true;

            TrapTimer = 15f;
            Trapped = true;

            // Each active pursuer hears priority 5 at her position, drawing them to the trapped
            // player.
            if (baldiScript.isActiveAndEnabled)
            {
                baldiScript.Hear(transform.position, 5);
            }

            if (TEXEScript.isActiveAndEnabled)
            {
                TEXEScript.Hear(transform.position, 5);
            }

            if (JakcScript.isActiveAndEnabled)
            {
                JakcScript.Hear(transform.position, 5);
            }

            // Door lock matches the 15 second trap.
            ivyDoor.LockDoor(15f);
            IvyAnim.SetTrigger("Idle");
            angry = false;
            StopTimer = Random.Range(120f, 180f);
            WantsFood = false; AskedForFood = false;
            agent.SetDestination(originalPosition);
            agent.speed = 15f;
            Stop = true;
            agent.isStopped = true;
            StuckScreen.SetActive(true);
        }
        else if(ivyCollider.name == "Player" & !angry & WantsFood & !AskedForFood)
        {
            // Calm and wanting food: this first contact starts the request.
            AskForFood();
            
        }
    }

    public void TeleportBaldi()
    {
        // Only when Baldi is active: he teleports and her door locks for 10 seconds.
        if(baldiScript.isActiveAndEnabled)
        {
            baldiScript.IvyTeleport();
            ivyDoor.LockDoor(10f);
        }
    }

    /// <summary>
    /// Ends a request and returns her to idle, re-rolling the 120–180 second wait and hiding the
    /// countdown.
    /// </summary>
    public void Reset()
    {
        IvyAnim.SetTrigger("Idle");
        angry = false;
        StopTimer = Random.Range(120f, 180f);
        WantsFood = false; AskedForFood = false;
        agent.SetDestination(originalPosition);
        agent.speed = 15f;
        Stop = true;
        agent.isStopped = true;
        timerText.gameObject.SetActive(false);

        Audio.PlayOneShot(audThanks);
    }
}
