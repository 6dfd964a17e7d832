/*
 * Drives a NavMeshAgent that wanders the labyrinth until a raycast sees the player, then chases
 * the player at higher speed and loads the School scene on contact. FixedUpdate handles sighting
 * and idle wandering, Update steers toward the player while screwedUp is set, and footsteps
 * alternate between two clips whenever the source is idle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FreekaDelkaScript : MonoBehaviour
{
    UnityEngine.AI.NavMeshAgent FkaNav;

    //Foots, noms, and sweet tortillie chips
    private AudioSource audioDevice;

    private int audioNum;
    public AudioClip audWalk1;
    public AudioClip audWalk2;
    public AudioClip audConsum3;
    public AudioClip audComsume2;

    public float coolDown;

    //Access player target for chase
    public PlayerScript ps;

    //Allow chase after seeing player
    public bool screwedUp;

    //Random location generator
    public AILocationSelectorScript AIL;

    // Start is called before the first frame update
    void Start()
    {
        FkaNav = GetComponent<UnityEngine.AI.NavMeshAgent>();
        audioDevice = GetComponent<AudioSource>();
        Wander();

        FkaNav.speed = 12f;

        audioNum = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (coolDown > 0)
        {
            coolDown -= 1 * Time.deltaTime;
        }

        

        // This script never clears screwedUp, so once it is set the destination is re-aimed at the
        // player every frame at speed 25.
        if (screwedUp == true)
        {
            TargetPlayer();
            FkaNav.speed = 25f;
        }

            PlayFootsteps();
    }

    void FixedUpdate()
    {

        //Begin chase when the player is seen
        Vector3 direction = GameObject.Find("Player").transform.position - transform.position;
        RaycastHit playerDetected;

        if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out playerDetected, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && playerDetected.transform.tag == "Player" && ps.InvisCloakOn == false)
        {
            TargetPlayer();
            screwedUp = true;
        }

        // Picks a new point only when the agent has nearly stopped and the 1-second coolDown from
        // the last Wander has run out.
        if (FkaNav.velocity.magnitude <= 1 && coolDown <= 0)
        {
            Wander();
        }

    }

    void Wander()
    {
        AIL.GetNewTargetLabyrinth();

        // The destination is the selector's own position, read right after GetNewTargetLabyrinth.
        FkaNav.SetDestination(AIL.transform.position);
        coolDown = 1;

            audioDevice.PlayOneShot(audComsume2);
    }

    
    //Play footsteps
    void PlayFootsteps()
    {
        // Starts a step only when the source is idle, so the consume one-shot also delays
        // footsteps; audioNum flips from 1 to 2 and back.
        if (audioDevice.isPlaying == false && audioNum == 1)
        {
            audioDevice.PlayOneShot(audWalk1);
            audioNum = 2;
        }
        else if (audioDevice.isPlaying == false && audioNum == 2)
        {
            audioDevice.PlayOneShot(audWalk2);
            audioNum = 1;
        }
    }

    void TargetPlayer()
    {
        FkaNav.SetDestination(GameObject.Find("Player").transform.position);
    }
    //Turn the page and end the game
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && screwedUp == true)
        {
            SceneManager.LoadScene("School");
            audioDevice.PlayOneShot(audConsum3);
        }
    }
}
