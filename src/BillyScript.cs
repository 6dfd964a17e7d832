/*
 * Moves a wandering character that, while the principal is angry and the player's guilt is
 * running, rushes to the principal and sends itself to detention on contact. Update calls
 * TargetPrincipal under those conditions, and so does FixedUpdate when a raycast also reaches the
 * principal by name. Otherwise FixedUpdate wanders or heads to the party spot once the agent has
 * slowed and coolDown is spent. OnTriggerStay ends the chase: it clears the principal's anger and
 * billySeen, freezes the agent for 15 seconds and warps it to DetentionPlace.
 */
using UnityEngine;
using UnityEngine.AI;

public class BillyScript : MonoBehaviour
{
    private NavMeshAgent agent;
    private AudioSource audioDevice;
    public AudioClip[] audRescue = new AudioClip[3];
    public bool audioBool;
    public bool targeting;

    public SpriteRenderer spriteR;
    public Sprite Normal;
    public Sprite Wink;

    /// <summary>
    /// Seconds left in detention; while this is above zero the agent is held stopped and no chase
    /// can start.
    /// </summary>
    public float detentionTime;

    /// <summary>
    /// Seconds before a new wander or party goal may be picked. TargetPrincipal sets it to 0.2 and
    /// detention sets it to 15.
    /// </summary>
    public float coolDown;

    public FloodEvent FloodEvent;
    public TheTestScript TheTest;
    public PartyEvent PartyEvent;
    public Transform BillyPartyStandPlace;
    public PlayerScript playerScript;
    public PrincipalScript priScript;
    public AILocationSelectorScript wanderer;
    public Transform wanderTarget;
    public Transform principal;
    public Transform DetentionPlace;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        audioDevice = GetComponent<AudioSource>();

        Wander();
    }

    // Update is called once per frame
    void Update()
    {
        if(coolDown > 0f & !TheTest.Spotted){
            coolDown -= 1f * Time.deltaTime;
        }
        if(detentionTime > 0f){
            detentionTime -= Time.deltaTime;
            agent.isStopped = true;
        }
        if(FloodEvent.started & !targeting){
            agent.speed = 13f;
        }
        else{
            agent.speed = 18f;
        }
        if(priScript.angry == true & playerScript.guiltType == "running" & !(detentionTime > 0f)){
            TargetPrincipal();
        }
        if(TheTest.Spotted & TheTest.Activated || detentionTime > 0f){
            agent.isStopped = true;
        }
        else{
            agent.isStopped = false;
        }
    }
    void FixedUpdate(){
        Vector3 direction = (principal.position - transform.position);
        RaycastHit hit;
        // Layer mask 3 covers layers 0 and 1. The ray starts 2 units up, and the first non-trigger
        // hit must be named Principal of the Thing.
        if (Physics.Raycast(transform.position + (Vector3.up * 2), direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.name == "Principal of the Thing" & playerScript.guiltType == "running" & priScript.angry & !(detentionTime > 0f))
            {
                TargetPrincipal();
            }
        if(agent.velocity.magnitude <= 1 & coolDown <= 0f){
            if(PartyEvent.started){
                BillyGoParty();
            }
            else{
                Wander();
            }
        }
    }
    void Wander(){
        wanderer.GetNewTarget();
        agent.SetDestination(wanderTarget.position);
        coolDown = 1f;
        if(FloodEvent.started){
            agent.speed = 13f;
        }
        else{
            agent.speed = 18f;
        }
        if(agent.isStopped == true){
            agent.isStopped = false;
        }
        spriteR.sprite = Normal;
        audioBool = false;
        targeting = false;
    }
    void TargetPrincipal(){
        agent.SetDestination(principal.position);
        coolDown = 0.2f;
        targeting = true;
        spriteR.sprite = Wink;
        if(FloodEvent.started){
            agent.speed = 24f;
        }
        else{
            agent.speed = 30f;
        }
        if(agent.isStopped == true){
            agent.isStopped = false;
        }
        // audioBool keeps the rescue lines to one per chase; Wander and detention clear it.
        // Random.Range with int bounds gives 0 to 2, so audRescue needs three clips.
        if(!audioDevice.isPlaying & audioBool == false){
            audioBool = true;
            int randomSelectBill = Random.Range(0, 3);
            audioDevice.PlayOneShot(audRescue[randomSelectBill]);
        }
    }
    void OnTriggerStay(Collider other){
        if(other.name == "Principal of the Thing" & !(detentionTime > 0f) & targeting == true & playerScript.guiltType == "running" & priScript.angry)
        {
            detentionTime = 15f;
            coolDown = 15f;
            audioBool = false;
            spriteR.sprite = Normal;
            targeting = false;
            priScript.billySeen = false;
            priScript.angry = false;
            agent.isStopped = true;
            // The agent's current height is added to DetentionPlace. For example, a place at y 0
            // and an agent at y 4 land it at y 4.
            agent.Warp(DetentionPlace.position + new Vector3(0f, transform.position.y, 0f));
        }
    }
    public void BillyGoParty(){
        agent.SetDestination(BillyPartyStandPlace.position);
        coolDown = 1f;
    }
}
