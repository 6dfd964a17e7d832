/*
 * Makes a character vanish once the player has had it in line of sight, with its renderer visible,
 * for 15 seconds in total. It reappears 90 seconds later at a hallway point at least 35 units from
 * the player. FixedUpdate adds up the sighting time and keeps the sprite object matching
 * Disappeared, while Update switches between the states. TurnThePowerOff forces the vanish and
 * sets the generator's PGTimer to 5.
 */
using UnityEngine;
using UnityEngine.AI;

public class NoirBaldiScript : MonoBehaviour
{
    public float timeToDisappear;
    public float DisappearTime;
    public bool Disappeared;
    NavMeshAgent NBAgent;
    public GameObject Sprite;
    public Renderer NBSpriteImage;

    public Transform player;
    public AILocationSelectorScript wanderer;
    public Transform wanderTarget;

    public PGScript PowerGen;

    private void Start()
    {
        NBAgent = GetComponent<NavMeshAgent>();
        Spawnpoint();
        Disappeared = false;
    }

    private void Update()
    {
        if (timeToDisappear >= 15f & Disappeared == false)
        {
            Sprite.SetActive(false);
            Disappeared = true;
            DisappearTime = 90f;
        }

        if(DisappearTime > 0f & Disappeared == true)
        {
            DisappearTime -= 1f * Time.deltaTime;
        }

        if(DisappearTime <= 0f & Disappeared == true)
        {
            Spawnpoint();
            Sprite.SetActive(true);
            Disappeared = false;
            // The sighting total is reset only on reappearing, so each visible spell starts from
            // 0.
            timeToDisappear = 0f;
        }
    }

    void FixedUpdate()
    {
        Vector3 direction = player.transform.position - transform.position;
        RaycastHit hit;
        if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" & Disappeared == false & NBSpriteImage.isVisible == true)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so this sums seconds of
            // sight.
            timeToDisappear += Time.deltaTime;
        }

        if(Disappeared == false)
        {
            Sprite.SetActive(true);
        }
        else if (Disappeared == true)
            Sprite.SetActive(false);
    }

    void Spawnpoint()
    {
        wanderer.GetNewTargetHallway();
        NBAgent.Warp(wanderTarget.transform.position);

        // After GetNewTargetHallway it warps to wanderTarget, and it keeps retrying while that
        // spot is under 35 units from the player.
        while((transform.position - player.transform.position).magnitude < 35f)
        {
            wanderer.GetNewTargetHallway();
            NBAgent.Warp(wanderTarget.transform.position);
        }
    }

    public void TurnThePowerOff()
    {
        PowerGen.PGTimer = 5f;
        timeToDisappear = 15f;
    }
}
