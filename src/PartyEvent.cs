/*
 * Runs a timed party event. A countdown advances only while none of the other listed events is
 * active; then a bell rings, and after a 3-second lead-in the party objects appear and characters
 * are sent to their party spots. Update walks the phases in order each frame using waitTime,
 * EventStarting, EventBoxDelay and ActiveTime, and started keeps EventStart and EventEnd to one
 * call each per event. Reset rerolls this event's timers and the other events' wait times, and
 * clearing PartyEventActive lets the countdown run again.
 */
using UnityEngine;
using UnityEngine.AI;

public class PartyEvent : MonoBehaviour
{
    /// <summary>
    /// Seconds of event-free play before the bell, drawn from 80 to 140.
    /// </summary>
    public float waitTime;
    public bool PartyEventActive = false;
    public float ActiveTime;
    public float EventStarting;
    public float EventBoxDelay;
    public bool started = false;
    public GameObject EventBox;
    public AudioSource audioDevice;
    public AudioClip EventBell;
    public FogEvent FogEvent;
    public FloodEvent FloodEvent;
    public HeadphonesEvent HeadphonesEvent;
    public PlayerDeafEvent PlayerDeafEvent;
    public CallingMrNastyGuyEvent CallingMrNastyGuyEvent;

    public GameObject EventStuff;
    public GameObject Present;
    public BaldiScript Baldi;
    public PlaytimeScript Playtime;
    public PrincipalScript Principal;
    public SweepScript Sweep;
    public CraftersScript Crafters;
    public SLBScript SLB;
    public BillyScript Billy;
    public LoganScript Logan;
    public SlappyMcBelterzScript SlappyMcBelterz;
    public SnippyScissorsonScript SnippyScissorson;
    public WallaceGarmanScript WallaceGarman;
    public ABMScript ABM;
    public MockingGuyScript MockingGuy;
    void Start()
    {
        audioDevice = GetComponent<AudioSource>();
        waitTime = Random.Range(80f, 140f);
        ActiveTime = Random.Range(60f, 120f);
        EventStarting = 3f;
        EventBoxDelay = 5f;
    }
    void Update()
    {
        // The countdown pauses whenever any of the five other events is active, so it only
        // advances while none of them runs.
        if (waitTime > 0 & !PartyEventActive & !FogEvent.FogEventActive & !FloodEvent.FloodEventActive & !HeadphonesEvent.HeadphonesEventActive & !PlayerDeafEvent.PlayerDeafEventActive & !CallingMrNastyGuyEvent.CallingMrNastyGuyEventActive)
        {
            waitTime -= 1f * Time.deltaTime;
        }
        // Example: a waitTime drawn as 100 runs out after 100 s of event-free play; the bell
        // rings, and EventStarting then adds 3 s before EventStart.
        if (waitTime <= 0 & !PartyEventActive)
        {
            PartyEventActive = true;
            audioDevice.PlayOneShot(EventBell);
        }
        if (PartyEventActive & EventStarting > 0)
        {
            EventStarting -= 1f * Time.deltaTime;
        }
        if (PartyEventActive & EventStarting <= 0 & !started)
        {
            started = true;
            EventStart();
        }
        // The event box shows for the first 5 seconds after the start, and the next check sets it
        // inactive on every later frame of the event.
        if (PartyEventActive &  EventStarting <= 0 & EventBoxDelay > 0)
        {
            EventBox.SetActive(true);
            EventBoxDelay -= 1f * Time.deltaTime;
        }
        if (PartyEventActive & EventStarting <= 0 & EventBoxDelay <= 0)
        {
            EventBox.SetActive(false);
        }
        if (PartyEventActive & EventStarting <= 0 & ActiveTime > 0)
        {
            ActiveTime -= 1f * Time.deltaTime;
        }
        // started is cleared before EventEnd, and Reset (called from EventEnd) clears
        // PartyEventActive and restores the timers, so no phase check fires again until the next
        // bell.
        if (PartyEventActive & EventStarting <= 0 & ActiveTime <= 0 & started)
        {
            started = false;
            EventEnd();
        }
    }
    private void LateUpdate()
    {
        // Pauses the bell source whenever time is stopped and resumes it once timeScale is above
        // zero.
        if (audioDevice.isPlaying && Time.timeScale == 0)
        { audioDevice.Pause(); }
        else if (Time.timeScale > 0)
        { audioDevice.UnPause(); }
    }
    void EventStart()
    {
        EventStuff.SetActive(true);
        Present.SetActive(true);

        // Only characters that are active and enabled are sent to the party; Principal and Sweep
        // are called without that check.
        if (Baldi.isActiveAndEnabled)
        {
            Baldi.BaldiGoParty();
        }
        if (Playtime.isActiveAndEnabled)
        {
            Playtime.PlaytimeGoParty();
        }

        Principal.PrincipalGoParty();
        Sweep.SweepGoParty();

        if (Crafters.isActiveAndEnabled)
        {
            Crafters.CraftersGoParty();
        }
        if (SLB.isActiveAndEnabled)
        {
            SLB.SLBGoParty();
        }
        if (Billy.isActiveAndEnabled)
        {
            Billy.BillyGoParty();
        }
        if (Logan.isActiveAndEnabled)
        {
            Logan.LoganGoParty();
        }
        if (SlappyMcBelterz.isActiveAndEnabled)
        {
            SlappyMcBelterz.SlappyMcBelterzGoParty();
        }
        if (SnippyScissorson.isActiveAndEnabled)
        {
            SnippyScissorson.SnippyScissorsonGoParty();
        }
        if (WallaceGarman.isActiveAndEnabled)
        {
            WallaceGarman.WallaceGarmanGoParty();
        }
        if (ABM.isActiveAndEnabled)
        {
            ABM.ABMGoParty();
        }
        if (MockingGuy.isActiveAndEnabled)
        {
            MockingGuy.MockingGuyGoParty();
        }
        Debug.Log("Party event begins.");
    }

    void EventEnd()
    {
        EventStuff.SetActive(false);
        Present.SetActive(false);

        // Sweep goes home when its active flag is false and wanders otherwise.
        if (!Sweep.active)
        {
            Sweep.GoHome();
        } else
        {
            Sweep.Wander();
        }

        Debug.Log("Party event ends.");
        Reset();
    }
    void Reset()
    {
        waitTime = Random.Range(80f, 140f);
        ActiveTime = Random.Range(60f, 120f);
        EventStarting = 3f;
        EventBoxDelay = 5f;
        // Each of the other events gets a fresh 80 to 140 s countdown when this one ends.
        FogEvent.waitTime = Random.Range(80f, 140f);
        FloodEvent.waitTime = Random.Range(80f, 140f);
        HeadphonesEvent.waitTime = Random.Range(80f, 140f);
        PlayerDeafEvent.waitTime = Random.Range(80f, 140f);
        CallingMrNastyGuyEvent.waitTime = Random.Range(80f, 140f);
        PartyEventActive = false;
    }
}
