/*
 * Drives a roaming NavMesh character. When it has nearly stopped and its one-second cooldown has
 * run out, it picks a new hallway destination, or it heads to a fixed stand point while the party
 * event runs. A separate random timer, first 90 to 240 seconds and then 240 to 300, fires one of
 * two actions. One rings a bell that the GameControllerScript's baldiScrpt hears at this position.
 * The other gives that script 30 seconds of anti-hearing and plays a sound. Update keeps that
 * sound in step with pause and the remaining anti-hearing time, slows the agent during the flood
 * event, and halts it while the test spots it.
 */
using UnityEngine;
using UnityEngine.AI;

public class MockingGuyScript : MonoBehaviour
{
    private NavMeshAgent agent;

    private AudioSource Audio;

    public AudioSource AntiHearingAudio;

    public float coolDown;

    public Transform MockingGuyPartyStandPlace;

    public float mockTimer;

    public PartyEvent PartyEvent;

    public FloodEvent FloodEvent;

    public TheTestScript TheTest;

    public AudioClip audBell;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        Audio = GetComponent<AudioSource>();
        mockTimer = Random.Range(90f, 240f);
    }

    private void Update()
    {
        // The cooldown does not count down while TheTest reports Spotted, so the destination
        // choice in FixedUpdate waits with it.
        if (coolDown > 0f & TheTest.Spotted == false)
        {
            coolDown -= 1f * Time.deltaTime;
        }

        if (mockTimer > 0f)
        {
            mockTimer -= 1f * Time.deltaTime;
        }

        // Pause comes first: at timeScale 0 the sound is paused. Otherwise it resumes while
        // antiHearingTime is positive and stops once that time reaches zero or below.
        if (AntiHearingAudio.isPlaying == true & Time.timeScale == 0f)
        {
            AntiHearingAudio.Pause();
        }
        else if (Time.timeScale > 0f & FindObjectOfType<GameControllerScript>().baldiScrpt.antiHearingTime > 0f)
        {
            AntiHearingAudio.UnPause();
        }
        else if (FindObjectOfType<GameControllerScript>().baldiScrpt.antiHearingTime <= 0f)
        {
            AntiHearingAudio.Stop();
        }

        if (mockTimer <= 0f)
        {
            // Only the first wait uses the shorter 90 to 240 second range from Start; every later
            // wait is 240 to 300 seconds.
            mockTimer = Random.Range(240f, 300f);

            // The int overload of Random.Range excludes its upper bound, so song is 0 or 1 with
            // equal odds.
            int song = Random.Range(0, 2);

            if (song == 0)
            {
                Audio.PlayOneShot(audBell);

                // Both actions act on baldiScrpt only while it is active and enabled; the bell
                // clip itself plays either way.
                if (FindObjectOfType<GameControllerScript>().baldiScrpt.isActiveAndEnabled)
                {
                    FindObjectOfType<GameControllerScript>().baldiScrpt.Hear(transform.position, 10);
                }
            }
            else if (song == 1)
            {
                if (FindObjectOfType<GameControllerScript>().baldiScrpt.isActiveAndEnabled)
                {
                    FindObjectOfType<GameControllerScript>().baldiScrpt.ActivateAntiHearing(30f);
                    AntiHearingAudio.Play();
                }
            }
        }

        if (FloodEvent.started)
        {
            agent.speed = 13f;
        }
        else if (FloodEvent.started == false)
        {
            agent.speed = 18f;
        }

        if (TheTest.Spotted & TheTest.Activated)
        {
            agent.isStopped = true;
        }
        else
        {
            agent.isStopped = false;
        }
    }

    void Wander()
    {
        // The destination is read from the selector's transform after GetNewTargetHallway, so that
        // call must come first.
        AILocationSelectorScript wander = FindObjectOfType<AILocationSelectorScript>();
        wander.GetNewTargetHallway();
        coolDown = 1f;
        agent.SetDestination(wander.transform.position);
    }
    void FixedUpdate()
    {
        // A speed of 1 or less counts as arrived or stuck. Wander and MockingGuyGoParty both set
        // coolDown to 1, so a new destination is not chosen again for at least a second.
        if (agent.velocity.magnitude <= 1f & coolDown <= 0f)
        {
            if (PartyEvent.started == true)
            {
                MockingGuyGoParty();
            }
            else
            {
                Wander();
            }
        }
    }

    public void MockingGuyGoParty()
    {
        coolDown = 1f;
        agent.SetDestination(MockingGuyPartyStandPlace.position);
    }
}
