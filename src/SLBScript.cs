/*
 * Drives a NavMesh patroller that watches for Frank and chases him when it sees him while his
 * guilt is above zero and he is ready. While calm, FixedUpdate casts a ray toward Frank on each
 * physics step; otherwise it sends an agent that has stalled to a wander or party spot. Once
 * angry, Update and FixedUpdate both re-target Frank on every step until the agent touches him.
 * That contact resets Frank through FrankScript, plays the caught clip and clears the chase state.
 */
using UnityEngine.AI;
    using UnityEngine;
    using UnityEngine.SceneManagement;
using UnityEngine.UI;

    public class SLBScript : MonoBehaviour
    {

        NavMeshAgent SLBNav;

        public AudioSource Audio;

        public AudioClip FrankCaught;
        public AudioClip FrankSpotted;

        /// <summary>
        /// Seconds before a stalled agent may re-route: Wander and SLBGoParty set 0.8, and
        /// TargetFrank sets 0.4.
        /// </summary>
        public float coolDown;

        public AILocationSelectorScript wanderer;

        public Transform wanderTarget;

        public FrankScript FrankScript;

        public bool angry = false;
        public bool seesRuleBreak;

        public float timeSeenRuleBreak;

        public Transform Frank;

        public FloodEvent Flood;

        public PartyEvent PartyEvent;
        public Transform SLBPartyStandPlace;

        public TheTestScript TheTest;

        public SpriteRenderer spriteImage;
        public Sprite SLBNormal;
        public Sprite SLBAngry;

        /// <summary>
        /// Lets the spotted clip play at most once per chase; it is cleared when Frank is caught.
        /// </summary>
        public bool hasPlayed;

        // Start is called before the first frame update
        void Start()
        {
            SLBNav = GetComponent<NavMeshAgent>( );
            Wander( );
        }

        // Update is called once per frame
        void Update()
        {
            // The cooldown is frozen while TheTest.Spotted is true.
            if(coolDown> 0 &!TheTest.Spotted)
            {
                coolDown-= 1f*Time.deltaTime;
            }

            // Speed is rewritten every frame, to 12 during a flood and 20 otherwise, whether
            // chasing or not.
            if (Flood.started)
            {
                SLBNav.speed = 12f;
            }
            else if (!Flood.started)
            {
                SLBNav.speed = 20f;
            }

                if (angry == true)
            {
                TargetFrank( );
            }

            if (TheTest.Spotted & TheTest.Activated)
            {
                SLBNav.isStopped = true;
            } else
            {
                SLBNav.isStopped = false;
            }
        }

        private void FixedUpdate()
        {
        if (angry == false)
        {
            Vector3 direction = Frank.position - transform.position;

            // The ray starts 2 units above the agent and uses layer mask 769 as given; it must hit
            // an object named exactly "Frank".
            if (Physics.Raycast(transform.position + Vector3.up * 2f,
                            direction,
                            out RaycastHit hit,
                            Mathf.Infinity,
                            769)
                    && hit.transform.name == "Frank" && FrankScript.frankGuilt > 0 && angry == false && FrankScript.ready)
            {
                TargetFrank();
                angry = true;
                // The clip is tried only on the step that spots Frank. If Audio is busy then, this
                // chase has no spotted clip, because the angry branch never reaches this code.
                if (!Audio.isPlaying && hasPlayed == false)
                {
                    Audio.PlayOneShot(FrankSpotted);
                    hasPlayed = true;
                }
            }
            else if (SLBNav.velocity.magnitude <= 1 && coolDown <= 0)
            {
                // Reached when the agent has slowed to speed 1 or less and coolDown has run out;
                // after Wander sets 0.8, for example, that takes 0.8 s of unfrozen time.
                if (PartyEvent.started)
                {
                    SLBGoParty();
                }
                else
                {
                    Wander();
                }
            }
        }
        else
        {
            TargetFrank();
        }
        }

    public void OnTriggerEnter(Collider other)
        {
            // Only an angry agent reacts; a calm one that touches Frank does nothing.
            if(other.transform.name == "Frank" && angry == true)
            {
                FrankScript.spawnpoint( );
                FrankScript.Timeout( );
                Audio.PlayOneShot(FrankCaught);
                spriteImage.sprite = SLBNormal;
                hasPlayed = false;
                angry = false;
            }
        }

        void Wander()
        {
            // wanderer picks its target before wanderTarget's position is read.
            wanderer.GetNewTarget( );

            SLBNav.SetDestination(wanderTarget.position);

            if(SLBNav.isStopped)
        {
            SLBNav.isStopped = false;
        }

            coolDown = 0.8f;
        }
    public void TargetFrank()
    {
        SLBNav.SetDestination(Frank.position);
       
        coolDown = 0.4f;

        // The angry sprite is set on every re-target and is swapped back to SLBNormal only when
        // Frank is caught.
        spriteImage.sprite = SLBAngry;
        

    }
    public void SLBGoParty()
    {
        SLBNav.SetDestination(SLBPartyStandPlace.position);
        coolDown = 0.8f;
    }
    }
