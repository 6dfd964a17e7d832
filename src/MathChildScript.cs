/*
 * Controls a roaming child who chases the player on sight, playing one of two spotted clips, and
 * returns to wandering or the party spot once sight is lost. Sight is ignored while a name tag is
 * active or during the 30 second cooldown that ActivateMath or WireCut starts. ActivateMath starts
 * a learning game and hands it the controller, Baldi and the player's position. WireCut shows the
 * cut-wires sprite, which LateUpdate applies until the cooldown ends.
 */
using UnityEngine;
using UnityEngine.AI;

public class MathChildScript : MonoBehaviour
{
    public float MathCool;
    public bool MathDone;
    public bool playerSpotted;
    public bool playerSeen;
    /// <summary>
    /// Drives the sprite in LateUpdate: cut wires while true, otherwise wires intact.
    /// </summary>
    public bool disappoint;

    public SpriteRenderer SpriteImage;
    public Sprite WithWires;
    public Sprite CutWires;

    public GameObject LearningGame;
    public GameControllerScript gc;
    public BaldiScript bsc;

    private AudioSource audioDevice;
    public AudioClip[] mc_spotted = new AudioClip[2];
    public AudioClip mc_cutWires;

    public PlayerScript playerScript;
    public Transform player;
    public Transform wanderTarget;

    public AILocationSelectorScript wanderer;
    private NavMeshAgent agent;

    public FloodEvent FloodEvent;
    public PartyEvent PartyEvent;
    public Transform MathChildPartyStandPlace;

    /// <summary>
    /// Seconds before movement may be changed again: 1 after Wander or MathChildGoParty, 0.2 after
    /// TargetPlayer.
    /// </summary>
    public float coolDown;
    void Start()
    {
        audioDevice = GetComponent<AudioSource>();
        agent = GetComponent<NavMeshAgent>();

        MathDone = false;
        disappoint = false;

        Wander();
    }

    void Update()
    {
        if (MathCool > 0 & MathDone)
            MathCool -= 1f * Time.deltaTime;

        // Cooldown over: he can spot the player again and returns to the normal sprite.
        if (MathCool <= 0 & MathDone)
        {
            MathDone = false;
            disappoint = false;
        }

        if (coolDown > 0)
            coolDown -= 1f * Time.deltaTime;

        // Update sets this every frame: 12 during the flood event while not chasing, 18 otherwise.
        if (FloodEvent.started & !playerSpotted)
            agent.speed = 12f;
        else
            agent.speed = 18f;

    }

    void FixedUpdate()
    {
        RaycastHit hit;

        Vector3 Direction = player.position - transform.position;

        // The ray starts 2 units up; the other checks run only when it hits, and the first thing
        // hit must be the player.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, Direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" & MathCool <= 0f & !MathDone & !playerScript.NameTagActive)
        {
            playerSeen = true;
            TargetPlayer();
        }
        else
        {
            // Lost sight: once the 0.2 second cooldown from the last TargetPlayer call expires, he
            // gives up and goes back to the party spot or to wandering.
            if (playerSeen & coolDown <= 0f)
            {
                playerSeen = false;

                if (PartyEvent.started)
                    MathChildGoParty();
                else
                    Wander();
            }
            else
            {
                // Not chasing: he picks a new target only when nearly stationary and off cooldown.
                if (agent.velocity.magnitude <= 1 & coolDown <= 0)
                {
                    if (PartyEvent.started)
                        MathChildGoParty();
                    else
                        Wander();
                }
                    
            }
        }
    }

    private void LateUpdate()
    {
        if (disappoint)
        {
            SpriteImage.sprite = CutWires;
        }
        else if (!disappoint)
        {
            SpriteImage.sprite = WithWires;
        }
    }

    void Wander()
    {
        wanderer.GetNewTarget();
        agent.SetDestination(wanderTarget.position);
        playerSpotted = false;

        if (FloodEvent.started)
            agent.speed = 8f;
        else
            agent.speed = 14f;

        coolDown = 1f;
    }

    void TargetPlayer()
    {
        agent.SetDestination(player.position);
        coolDown = 0.2f;

        if (FloodEvent.started)
            agent.speed = 11f;
        else
            agent.speed = 17f;

        // The clip plays only on the first frame of a chase; Wander clears playerSpotted.
        if (!playerSpotted)
        {
            playerSpotted = true;
            // Rounding a value from 0 to 1 gives index 0 or 1, for example 0.3 gives 0 and 0.8
            // gives 1.
            int rand = Mathf.RoundToInt(Random.Range(0f, 1f));
            audioDevice.PlayOneShot(mc_spotted[rand]);
        }
    }

    public void WireCut()
    {
        MathCool = 30f;
        MathDone = true;
        disappoint = true;
        // The current clip is stopped so the cut-wires line plays alone.
        audioDevice.Stop();
        audioDevice.PlayOneShot(mc_cutWires);
    }
    public void MathChildGoParty()
    {
        agent.SetDestination(MathChildPartyStandPlace.position);
        coolDown = 1f;
    }

    public void ActivateMath()
    {
        gc.ActivateLearningGame();
        MathCool = 30f;
        MathDone = true;
        GameObject g = Instantiate(LearningGame);
        // The new game gets the controller, Baldi and the player's position at the moment it
        // starts.
        g.GetComponent<MathGameScript>().gc = gc;
        g.GetComponent<MathGameScript>().baldiScript = bsc;
        g.GetComponent<MathGameScript>().playerPosition = this.player.position;
    }
}
