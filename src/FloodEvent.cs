/*
 * Runs the flood, one of six timed world events that share one scheduler. waitTime counts down
 * only while none of the six is active; at zero the bell rings and a 3-second lead-in runs, then
 * EventStart raises the flood and the event box shows for 5 seconds. When ActiveTime runs out,
 * EventEnd drains the flood and Reset rerolls this event's timers and every sibling's waitTime.
 * Audio plays the intro, then FloodLoop once the intro stops, then the outro, and Flood is hidden
 * FloodDisappearDelay seconds after the drain.
 */
using UnityEngine;

public class FloodEvent : MonoBehaviour
{
    /// <summary>
    /// Seconds until this event fires, rolled from 80 to 140; it is frozen while any of the six
    /// events is active.
    /// </summary>
    public float waitTime;
    public bool FloodEventActive;
    public float ActiveTime;
    public float EventStarting;
    public float EventBoxDelay;
    public bool started;
    public float FloodDisappearDelay;
    /// <summary>
    /// Set by EventEnd so Update counts FloodDisappearDelay down, letting the drain animation play
    /// before Flood is hidden.
    /// </summary>
    public bool FloodDrained;


    public GameObject EventBox;
    public GameObject Flood;
    public Animator Flooded;
    public AudioSource audioDevice;
    public AudioClip EventBell;
    public AudioClip FloodIntro;
    public AudioClip FloodLoop;
    public AudioClip FloodOutro;

    public FogEvent FogEvent;
    public PartyEvent PartyEvent;
    public HeadphonesEvent HeadphonesEvent;
    public PlayerDeafEvent PlayerDeafEvent;
    public CallingMrNastyGuyEvent CallingMrNastyGuyEvent;
    // Start is called before the first frame update
    void Start()
    {
        audioDevice = GetComponent<AudioSource>();
        waitTime = Random.Range(80f, 140f);
        ActiveTime = Random.Range(60f, 120f);
        FloodDrained = false;
        FloodDisappearDelay = 4f;
        EventStarting = 3f;
        EventBoxDelay = 5f;

    }

    // Update is called once per frame
    void Update()
    {
        if (waitTime > 0f && !FloodEventActive && !FogEvent.FogEventActive && !PartyEvent.PartyEventActive && !HeadphonesEvent.HeadphonesEventActive && !PlayerDeafEvent.PlayerDeafEventActive && !CallingMrNastyGuyEvent.CallingMrNastyGuyEventActive)
            waitTime -= Time.deltaTime;
        // The event goes active at once, and EventStarting starts counting down in this same
        // frame.
        if (waitTime <= 0f && !FloodEventActive)
        {
            FloodEventActive = true;
            audioDevice.PlayOneShot(EventBell);
        }

        if (FloodEventActive && EventStarting > 0)
        {
            EventStarting -= Time.deltaTime;
        }

        // started makes EventStart run once per event; it stays true until the end step clears it.
        if (FloodEventActive && EventStarting <= 0f && started == false)
        {
            started = true;
            EventStart();
        }

        if (FloodEventActive && EventStarting <= 0f && EventBoxDelay > 0)
        {
            EventBox.SetActive(true);
            EventBoxDelay -= Time.deltaTime;
        }
        if (FloodEventActive && EventStarting <= 0f && EventBoxDelay <= 0)
        {
            EventBox.SetActive(false);
        }

        if (FloodEventActive && EventStarting <= 0f && ActiveTime > 0f)
            ActiveTime -= Time.deltaTime;

        // started is cleared before EventEnd so the loop check below skips this frame, and the
        // outro clip is not replaced by FloodLoop.
        if (FloodEventActive && EventStarting <= 0f && ActiveTime <= 0f && started == true)
        {
            started = false;
            EventEnd();
        }

        // Once the non-looping intro finishes the source goes idle, so this switches to the
        // looping clip; the AudioListener.pause check stops a globally paused game from restarting
        // it.
        if (started && !audioDevice.isPlaying && !AudioListener.pause)
        {
            audioDevice.clip = FloodLoop;
            audioDevice.loop = true;
            audioDevice.Play();
        }

        if (FloodDisappearDelay > 0 && FloodDrained == true)
        {
            FloodDisappearDelay -= Time.deltaTime;
        }
        if (FloodDisappearDelay <= 0 && FloodDrained == true)
        {
            Flood.SetActive(false);
            FloodDrained = false;
        }
    }
    /// <summary>
    /// Pauses this source while time is frozen and resumes it once timeScale is positive again.
    /// </summary>
    void LateUpdate()
    {
        if (audioDevice.isPlaying && Time.timeScale == 0)
        {
            audioDevice.Pause();
            return;
        }
        if (Time.timeScale > 0)
        {
            audioDevice.UnPause();
        }
    }
    void EventStart()
    {
        // Sets the post-drain delay to 5 seconds for this run, replacing the 4 set in Start.
        FloodDisappearDelay = 5f;
        audioDevice.clip = FloodIntro;
        audioDevice.loop = false;
        audioDevice.Play();
        Flood.SetActive(true);
        Flooded.SetTrigger("FloodRise");
        Debug.Log("Flood event begins.");
    }

    void EventEnd()
    {
        audioDevice.clip = FloodOutro;
        audioDevice.loop = false;
        audioDevice.Play();
        Flooded.SetTrigger("FloodDrain");
        FloodDrained = true;
        Debug.Log("Flood event ends.");
        Reset();
    }

    void Reset()
    {
        waitTime = Random.Range(80f, 140f);
        ActiveTime = Random.Range(60f, 120f);
        EventStarting = 3f;
        EventBoxDelay = 5f;
        FogEvent.waitTime = Random.Range(80f, 140f);
        PartyEvent.waitTime = Random.Range(80f, 140f);
        HeadphonesEvent.waitTime = Random.Range(80f, 140f);
        PlayerDeafEvent.waitTime = Random.Range(80f, 140f);
        CallingMrNastyGuyEvent.waitTime = Random.Range(80f, 140f);
        FloodEventActive = false;
    }
}
