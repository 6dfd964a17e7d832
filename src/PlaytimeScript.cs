/*
 * Walks this character's NavMeshAgent to its party stand place. Disappoint stops whatever the
 * AudioSource is playing before it plays the sad clip. Both components are found in Start.
 */
using UnityEngine;
using UnityEngine.AI;

public class PlaytimeScript : MonoBehaviour
{
    private NavMeshAgent agent;
    private AudioSource audioDevice;

    public AudioClip aud_Sad;
    public Transform PlaytimePartyStandPlace;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        audioDevice = GetComponent<AudioSource>();
    }

    public void PlaytimeGoParty()
    {
        agent.SetDestination(PlaytimePartyStandPlace.position);
    }

    public void Disappoint()
    {
        audioDevice.Stop();
        audioDevice.PlayOneShot(aud_Sad);
    }
}
