/*
 * Drives a NavMesh character that wanders the halls and runs to switch off the player's alarm.
 * Start picks a first wander goal. Update counts down the cooldown, sets speed by the flood event,
 * chases a playing alarm and halts while TheTest is both Spotted and Activated. FixedUpdate picks
 * a new goal once the agent has nearly stopped and the cooldown has run out: ABMStandPlace during
 * the party event, a new hallway target otherwise.
 */
using UnityEngine;
using UnityEngine.AI;

public class ABMScript : MonoBehaviour
{
    private NavMeshAgent NavAgent;
    private AudioSource Audio;
    public AudioClip audAnnoyed;
    public AudioClip audTurnedOff;
    public bool HasPlayed;
    /// <summary>
    /// Seconds before FixedUpdate may pick a new goal. It only counts down while TheTest is not
    /// Spotted, so a spotted agent keeps its goal.
    /// </summary>
    private float coolDown;
    public TheTestScript TheTest;
    public AILocationSelectorScript AILoc;
    public Transform WanderTarget;
    public FloodEvent FloodEvent;
    public PartyEvent PartyEvent;
    public Transform ABMStandPlace;
    public PlayerScript ps;
    // Start is called before the first frame update
    void Start()
    {
        NavAgent = GetComponent<NavMeshAgent>();
        Audio = GetComponent<AudioSource>();

        Wander();
    }

    // Update is called once per frame
    void Update()
    {
        if(coolDown > 0f & !TheTest.Spotted){
            coolDown -= 1f * Time.deltaTime;
        }
        if(FloodEvent.started){
            NavAgent.speed = 12f;
        }
        else{
            NavAgent.speed = 20f;
        }
        if(ps.Alarm.isPlaying){
            NavAgent.SetDestination(ps.Alarm.transform.position);
            // HasPlayed limits the annoyed clip to once per alarm and is cleared only when the
            // alarm is switched off.
            if(!HasPlayed){
            Audio.PlayOneShot(audAnnoyed);
            HasPlayed = true;
            }
        }
        // The alarm stops once he is within 5 units of the destination, height included.
        if(((transform.position - NavAgent.destination).magnitude <= 5f) & ps.Alarm.isPlaying){
            ps.Alarm.Stop();
            Audio.PlayOneShot(audTurnedOff);
            HasPlayed = false;
        }
        if(TheTest.Spotted & TheTest.Activated){
            NavAgent.isStopped = true;
        }
        else{
            NavAgent.isStopped = false;
        }
    }

    void FixedUpdate(){
        if(NavAgent.velocity.magnitude <= 1 & coolDown <= 0f){
            if(PartyEvent.started){
                ABMGoParty();
            }
            else{
                Wander();
            }
        }
    }

    public void Wander(){
        AILoc.GetNewTargetHallway();
        NavAgent.SetDestination(WanderTarget.position);
        coolDown = 1f;
    }
    public void ABMGoParty(){
        NavAgent.SetDestination(ABMStandPlace.position);
        coolDown = 1f;
    }
}
