using System.Security;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Frank roams the hallways. Seeing the player within 8 units makes him laugh and taunt. He
/// respawns elsewhere after 30 to 50 s unless he is timed out.
/// </summary>
public class FrankScript : MonoBehaviour
{

    public float coolDown;
    public float waitTimer;
    public AILocationSelectorScript AIL;
    public Transform AITransform;
    UnityEngine.AI.NavMeshAgent FrankNav;
    public AudioSource AudioS;
    public AudioQueueScript audioQ;

    // Bool that is checked when Frank sees the player
    public bool ready;

    // Sprite renderer for the sprite
    public SpriteRenderer spriteR;

    // The sprite without laughing
    public Sprite normal;

    // The sprite with laughing
    public Sprite laughing;

    // The game object with the sprite component
    public GameObject sprite;

    // BOO sound
    public AudioClip BOO;

    // Laugh sound
    public AudioClip Laugh;

    // Taunt sound
    public AudioClip Taunt;

    // The player's Transform component
    public Transform player;

    //Player scirpt
    public PlayerScript ps;
    public FloodEvent FloodEvent;

    //The test script
    public TheTestScript TheTest;

    //Frank Guilt
    public float frankGuilt;

    //Disable Frank's vision for a period of time after backing off
    public float TimeoutTimer;

    //Determines if Frank has been timed out or not
    public bool InTimeout;

    // Start is called before the first frame update
    void Start()
    {
        FrankNav = GetComponent<UnityEngine.AI.NavMeshAgent>();
        sprite.SetActive(false); //Sprite starts as inactive
        spawnpoint();
    }

    // Update is called once per frame
    void Update()
    {
        //Dialogue things  
        if (waitTimer > 0 && ready == true && InTimeout == false)
        {
            waitTimer -= Time.deltaTime;
        }
        if (waitTimer <= 0 && ready == true && InTimeout == false)
        {
            spawnpoint();
        }

        // The wander cooldown only runs while TheTest has not spotted the player, so Frank does
        // not pick new targets then.
        if (coolDown > 0 && TheTest.Spotted == false)
        {
            coolDown -= 1 * Time.deltaTime;
        }

        //Frank is slower while the flood is going on
        if (FloodEvent.started == true)
        {
            FrankNav.speed = 13f;
        }
        else if (FloodEvent.started == false)
        {
            FrankNav.speed = 18f;
        }

        //Frank guilt following after being rejected to allow the player to get a headstart
        if (frankGuilt > 0)
        {
            frankGuilt -= 1 * Time.deltaTime;
        }

        //Count down the timeout after backing off
        if (TimeoutTimer > 0 && InTimeout == true)
        {
            TimeoutTimer -= 1 * Time.deltaTime;
        }
        if (TimeoutTimer <= 0 && InTimeout == true)
        {
            InTimeout = false;
        }

        //Stop Frank while The Test is active and has spotted the player
        if (TheTest.Spotted == true && TheTest.Activated == true)
        {
            FrankNav.isStopped = true;
        }
        else
        {
            FrankNav.isStopped = false;
        }
    }

    void FixedUpdate()
    {
        if (ready == true)
        {
            sprite.SetActive(true);
        }
        if (ready == false)
        {
            sprite.SetActive(false);
        }

        RaycastHit seeP; //The result of whatevet the raycast finds
                         // Keep in mind this is not being assigned, it is declaring.
        Vector3 playerP = player.position - transform.position;

        // Layer mask 3 covers layers 0 and 1. He triggers only if the ray hits the Player, the
        // player is within 8 units, he is not already ready and the cloak is off.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, playerP, out seeP, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) == true && seeP.transform.tag == "Player" && ((transform.position - player.position).magnitude <= 8f) && ready == false && ps.InvisCloakOn == false)
        {

            ready = true;
            audioQ.QueueAudio(BOO);
            spriteR.sprite = laughing;
            audioQ.QueueAudio(Laugh);
            audioQ.QueueAudio(Taunt);
            // This sets how long he stays in view before spawnpoint moves him away.
            waitTimer = Random.Range(30f, 50f);
            frankGuilt = Random.Range(2f, 4f);
        }


        // He wanders only after being triggered, once nearly stopped and the 1 s cooldown has
        // passed.
        if (FrankNav.velocity.magnitude <= 1 && coolDown <= 0 && ready == true && InTimeout == false)
        {
            Wander();
        }
    }

    //Post update
    void LateUpdate()
    {
        if (ready == true)
        {
            spriteR.sprite = laughing;
        }
        else
        {
            spriteR.sprite = normal;
        }
    }

    void Wander()
    {
        AIL.GetNewTargetHallway();

        FrankNav.SetDestination(AITransform.position);
        coolDown = 1;
    }

    /// <summary>
    /// Warps to a new hallway target and keeps re-picking while the player is in sight within 30
    /// units, so he never appears in view.
    /// </summary>
    public void spawnpoint()
    {
        AIL.GetNewTargetHallway();

        FrankNav.Warp(AITransform.position);

        // ready is kept during a timeout, so a respawn then does not hide the sprite.
        if (ready == true && InTimeout == false)
        {
            ready = false;
        }

        RaycastHit seeP; //The result of whatevet the raycast finds
        // Keep in mind this is not being assigned, it is declaring.
        Vector3 playerP = player.position - transform.position;

        while (Physics.Raycast(transform.position + Vector3.up * 2f, playerP, out seeP, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) == true && seeP.transform.tag == "Player" && ((transform.position - player.position).magnitude <= 30f))
        {
            AIL.GetNewTargetHallway();
            FrankNav.Warp(AITransform.position);
            playerP = player.position - transform.position;
        }     
        
    }

    /// <summary>
    /// For 15 s this halts the respawn countdown and wandering.
    /// </summary>
    public void Timeout()
    {
        TimeoutTimer = 15f;
        InTimeout = true;
    }
}
