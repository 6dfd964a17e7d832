/*
 * Runs a timed event that silences the game. After a countdown that advances only while no other
 * listed event is active, a bell rings, and 3 seconds later every AudioSource found is muted for
 * 60 to 120 seconds. It follows the same phase order as PartyEvent, with started keeping
 * EventStart and EventEnd to one call each. Reset rerolls the other events' wait times as well as
 * its own.
 */
using UnityEngine;
using UnityEngine.AI;

public class PlayerDeafEvent : MonoBehaviour
{
    public float waitTime;
    public bool PlayerDeafEventActive = false;
    public float ActiveTime;
    public float EventStarting;
    public float EventBoxDelay;
    public bool started = false;
    public GameObject EventBox;
    public AudioSource audioDevice;
    public AudioClip EventBell;
    public FogEvent FogEvent;
    public FloodEvent FloodEvent;
    public PartyEvent PartyEvent;
    public HeadphonesEvent HeadphonesEvent;
    public CallingMrNastyGuyEvent CallingMrNastyGuyEvent;
    void Start()
    {
        audioDevice = GetComponent<AudioSource>();
        waitTime = Random.Range(80f, 140f);
        // Length of the silence in seconds, drawn from 60 to 120 and counted only after the
        // 3-second lead-in.
        ActiveTime = Random.Range(60f, 120f);
        EventStarting = 3f;
        EventBoxDelay = 5f;
    }
    void Update()
    {
        // Any active event among the five others pauses this countdown.
        if (waitTime > 0 & !PlayerDeafEventActive & !FogEvent.FogEventActive & !FloodEvent.FloodEventActive & !PartyEvent.PartyEventActive & !HeadphonesEvent.HeadphonesEventActive & !CallingMrNastyGuyEvent.CallingMrNastyGuyEventActive)
        {
            waitTime -= 1f * Time.deltaTime;
        }
        if (waitTime <= 0 & !PlayerDeafEventActive)
        {
            PlayerDeafEventActive = true;
            audioDevice.PlayOneShot(EventBell);
        }
        if (PlayerDeafEventActive & EventStarting > 0)
        {
            EventStarting -= 1f * Time.deltaTime;
        }
        if (PlayerDeafEventActive & EventStarting <= 0 & !started)
        {
            started = true;
            EventStart();
        }
        if (PlayerDeafEventActive & EventStarting <= 0 & EventBoxDelay > 0)
        {
            EventBox.SetActive(true);
            EventBoxDelay -= 1f * Time.deltaTime;
        }
        if (PlayerDeafEventActive & EventStarting <= 0 & EventBoxDelay <= 0)
        {
            EventBox.SetActive(false);
        }
        if (PlayerDeafEventActive & EventStarting <= 0 & ActiveTime > 0)
        {
            ActiveTime -= 1f * Time.deltaTime;
        }
        // started is cleared before EventEnd, and Reset clears PlayerDeafEventActive, so the end
        // runs once per event.
        if (PlayerDeafEventActive & EventStarting <= 0 & ActiveTime <= 0 & started)
        {
            started = false;
            EventEnd();
        }
    }
    private void LateUpdate()
    {
        if (audioDevice.isPlaying && Time.timeScale == 0)
        { audioDevice.Pause(); }
        else if (Time.timeScale > 0)
        { audioDevice.UnPause(); }
    }
    void EventStart()
    {
        // Only the sources found at this moment are muted, and that includes this event's own
        // audioDevice.
        AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource audioS in allAudioSources)
        {
            audioS.volume = 0;
        }
        Debug.Log("Fog event begins.");
    }

    void EventEnd()
    {
        // Every source found now is set to volume 1, whatever volume it had before the event.
        AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource audioS in allAudioSources)
        {
            audioS.volume = 1;
        }

        Debug.Log("Fog event ends.");
        Reset();
    }
    void Reset()
    {
        waitTime = Random.Range(80f, 140f);
        ActiveTime = Random.Range(60f, 120f);
        EventStarting = 3f;
        EventBoxDelay = 5f;
        FogEvent.waitTime = Random.Range(80f, 140f);
        FloodEvent.waitTime = Random.Range(80f, 140f);
        PartyEvent.waitTime = Random.Range(80f, 140f);
        HeadphonesEvent.waitTime = Random.Range(80f, 140f);
        CallingMrNastyGuyEvent.waitTime = Random.Range(80f, 140f);
        PlayerDeafEventActive = false;
    }
}
