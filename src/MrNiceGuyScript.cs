/*
 * Shows a Sins count on a label. When the count equals 10, it plays an angry clip once through a
 * coroutine and then chases the player with a looping chase theme. The coroutine sets
 * hasFinishedCoroutine after the clip's length; from then on Update keeps Angry set and restarts
 * the theme whenever the audio source is idle. While angry, the agent re-targets the player every
 * frame at a speed set by the flood event, and FixedUpdate raycasts toward the player to set
 * seesPlayer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class MrNiceGuyScript : MonoBehaviour
{
    public bool seesPlayer;
    public bool Angry;
    NavMeshAgent agent;

    public int Sins;
    public Animator Animation;

    public float coolDown;

    public Text sinsCounterText;

    public TheTestScript TheTest;

    public Transform player;

    public FloodEvent FloodEvent;

    public AudioSource audioDevice;

    public AudioClip audAngry;
    public AudioClip chaseTheme;

    public bool hasFinishedCoroutine;
    public bool hasStartedAngryCoroutine;


    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        if (coolDown > 0f & TheTest.Spotted == false)
        {
            coolDown -= 1f * Time.deltaTime;
        }

        if (Angry == true)
        {
            TargetPlayer();
            Animation.SetTrigger("Angry");
        }

        // This uses equality, so the speech starts only if Sins is exactly 10. The started flag
        // stops it being launched again on later frames.
        if (Sins == 10 && !hasStartedAngryCoroutine)
        {
            StartCoroutine(AngrySpeech());
            hasStartedAngryCoroutine = true;
        }

        if (TheTest.Spotted & TheTest.Activated)
        {
            agent.isStopped = true;
        }
        else
        {
            agent.isStopped = false;
        }

        // Speed is set only while angry; before that the agent keeps whatever speed it had.
        if (FloodEvent.started == true & Angry == true)
        {
            agent.speed = 32f;
        }
        else if (FloodEvent.started == false & Angry == true)
        {
            agent.speed = 45f;
        }

        if (hasFinishedCoroutine)
        {
            Angry = true;
            if (audioDevice.isPlaying == false)
            {
                audioDevice.clip = chaseTheme;
                audioDevice.loop = true;
                audioDevice.Play();
            }
        }

        sinsCounterText.text = Sins.ToString() + " Sins";
    }

    void FixedUpdate()
    {
        Vector3 direction = player.position - transform.position;
        RaycastHit hit;
        // The ray starts 2 units up. seesPlayer is true only when the first non-trigger hit is
        // tagged Player and Angry is set.
        if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out hit, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit.transform.tag == "Player" & Angry == true)
        {
            seesPlayer = true;
        }
        else
        {
            seesPlayer = false;
        }
    }

    void TargetPlayer()
    {
        agent.SetDestination(player.position);
    }

    public IEnumerator AngrySpeech()
    {
        audioDevice.PlayOneShot(audAngry);
        hasFinishedCoroutine = false;
        yield return new WaitForSeconds(audAngry.length);
        audioDevice.Stop();
        Angry = true;
        hasFinishedCoroutine = true;
    }
}
