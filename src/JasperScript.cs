/*
 * Controls a guard who waits at his start point. The first time the player is in view within 13
 * units he plays a warning line. If he sees the player inside the room flagged by inSuperFacRoom,
 * and he is not pepper sprayed, he chases them. On contact he carries the player to DetentionPos,
 * locks the detention door for 15 seconds and goes home. Blind, when the player is in view within
 * 20 units, leaves him sprayed for 30 seconds, calls ResetItem and adds a sin.
 */
using UnityEngine;
using UnityEngine.AI;

public class JasperScript : MonoBehaviour
{
    private NavMeshAgent agent;
    private AudioSource audioDevice;

    public AudioClip audGuard;
    public AudioClip audAhhhhh;
    public AudioClip audDrag;
    public AudioClip[] audCaught = new AudioClip[2];

    public SpriteRenderer spriteR;
    public Sprite IdleSprite;
    public Sprite SprayedSprite;

    public TheTestScript TheTest;

    /// <summary>
    /// Seconds left of being sprayed; Blind sets it to 30.
    /// </summary>
    public float BlindTimer;
    public bool PepperSprayed;

    public Transform playerT;
    public PlayerScript player;

    public bool seenPlayerInRoom;
    public bool hasPlayed;
    public bool caughtPlayer;
    public DoorScript DetentionDoor;

    public Transform DetentionPos;
    public Vector3 originalPos;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        audioDevice = GetComponent<AudioSource>();
        originalPos = transform.position;
        spriteR.sprite = IdleSprite;
    }

    void Update()
    {
        if(caughtPlayer)
        {
            // While caught, the player is pinned 4 up and 1 forward of him each frame as he walks
            // to detention.
            playerT.position = transform.position + new Vector3(0f, 4f, 1f);
            agent.SetDestination(DetentionPos.position);
        }

        if (seenPlayerInRoom & !caughtPlayer)
        {
            agent.SetDestination(playerT.position);
        }

        // While carrying the player his destination is DetentionPos; within 5 units of it he drops
        // them there, locks the door and heads home.
        if((transform.position - agent.destination).magnitude <= 5f & caughtPlayer)
        {
            caughtPlayer = false;
            DetentionDoor.LockDoor(15f);
            agent.SetDestination(originalPos);
            seenPlayerInRoom = false;
            playerT.position = DetentionPos.position + new Vector3(0f, 4f, 0f);
        }

        if (BlindTimer > 0 & PepperSprayed)
            BlindTimer -= 1f * Time.deltaTime;

        // Blindness over: he returns to the idle sprite and can start chasing again.
        if (BlindTimer <= 0 & PepperSprayed)
        {
            PepperSprayed = false;
            spriteR.sprite = IdleSprite;
        }

        // Neither chasing nor carrying: he walks back to his start point.
        if (!seenPlayerInRoom & !caughtPlayer)
            agent.SetDestination(originalPos);

        if (TheTest.Spotted && TheTest.Activated)
            agent.isStopped = true;
        else
            agent.isStopped = false;
    }

    void FixedUpdate()
    {
        RaycastHit hit;

        Vector3 Direction = playerT.position - transform.position;

        // Nothing in this class clears hasPlayed, so the warning plays once here.
        if(Physics.Raycast(transform.position + Vector3.up * 2f, Direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" && (transform.position - playerT.position).magnitude <= 13f & !hasPlayed & !player.InvisCloakOn)
        {
            audioDevice.PlayOneShot(audGuard);
            hasPlayed = true;
        }

        RaycastHit hit2;

        Vector3 Direction2 = playerT.position - transform.position;

        // Requiring !seenPlayerInRoom makes Play run once per chase.
        if(Physics.Raycast(transform.position + Vector3.up * 2f, Direction2, out hit2, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit2.transform.tag == "Player" & player.inSuperFacRoom & !seenPlayerInRoom & !PepperSprayed & !player.InvisCloakOn)
        {
            Play();
        }
    }

    void Play()
    {
        agent.SetDestination(playerT.position);
        // An integer range, so rand is 0 or 1, indexing the two caught clips.
        int rand = Random.Range(0, 2);
        audioDevice.PlayOneShot(audCaught[rand]);
        seenPlayerInRoom = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" & seenPlayerInRoom & !caughtPlayer)
        {
            caughtPlayer = true;
            audioDevice.PlayOneShot(audDrag);
        }
    }

    /// <summary>
    /// Also catches a player already inside his trigger when the chase starts, which OnTriggerEnter
    /// would miss.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" & seenPlayerInRoom & !caughtPlayer)
        {
            caughtPlayer = true;
            audioDevice.PlayOneShot(audDrag);
        }
    }

    public void Blind()
    {
        RaycastHit hit;

        Vector3 Direction = playerT.position - transform.position;

        // The same line-of-sight ray, but with a 20 unit reach; a guard already sprayed is not
        // affected again.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, Direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" && (transform.position - playerT.position).magnitude <= 20f & !PepperSprayed)
        {
            spriteR.sprite = SprayedSprite;
            PepperSprayed = true;
            BlindTimer = 30f;
            audioDevice.PlayOneShot(audAhhhhh);
            FindObjectOfType<GameControllerScript>().ResetItem();
            FindObjectOfType<GameControllerScript>().mrNiceGuyScript.Sins++;

        }
    }
}
