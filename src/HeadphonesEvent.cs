/*
 * Runs the headphones event on the shared six-event scheduler. waitTime counts down only while no
 * event is active; then come the bell, a 3-second lead-in, the event box for 5 seconds, and
 * ActiveTime until the end. The event itself only toggles baldi.HeadphonesOn, which is set at the
 * start when baldi is active and enabled and cleared at the end, after which Reset rerolls every
 * event's waitTime.
 */
using UnityEngine;

public class HeadphonesEvent : MonoBehaviour
{
    public float waitTime;
    public bool HeadphonesEventActive;
    public float ActiveTime;
    public float EventStarting;
    public float EventBoxDelay;
    public bool started;

    public GameObject EventBox;
    public AudioSource audioDevice;
    public AudioClip EventBell;
    public FogEvent FogEvent;
    public FloodEvent FloodEvent;
    public PartyEvent PartyEvent;
    public PlayerDeafEvent PlayerDeafEvent;
    public CallingMrNastyGuyEvent CallingMrNastyGuyEvent;
    public BaldiScript baldi;
    // Start is called before the first frame update
    void Start()
    {
        audioDevice = GetComponent<AudioSource>();
        waitTime = Random.Range(80f, 140f);
        ActiveTime = Random.Range(60f, 120f);
        EventStarting = 3f;
        EventBoxDelay = 5f;
        // Clears the flag at load so play starts with headphones off.
        baldi.HeadphonesOn = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown freezes rather than resets while any event runs; Reset in whichever event
        // ends rerolls it to 80 to 140 seconds.
        if (waitTime > 0f && !HeadphonesEventActive && !FogEvent.FogEventActive && !FloodEvent.FloodEventActive && !PartyEvent.PartyEventActive && !PlayerDeafEvent.PlayerDeafEventActive && !CallingMrNastyGuyEvent.CallingMrNastyGuyEventActive)
            waitTime -= Time.deltaTime;
        if (waitTime <= 0f && !HeadphonesEventActive)
        {
            HeadphonesEventActive = true;
            audioDevice.PlayOneShot(EventBell);
        }

        if (HeadphonesEventActive && EventStarting > 0)
        {
            EventStarting -= Time.deltaTime;
        }

        if (HeadphonesEventActive && EventStarting <= 0f && started == false)
        {
            started = true;
            EventStart();
        }

        if (HeadphonesEventActive && EventStarting <= 0f && EventBoxDelay > 0)
        {
            EventBox.SetActive(true);
            EventBoxDelay -= Time.deltaTime;
        }
        if (HeadphonesEventActive && EventStarting <= 0f && EventBoxDelay <= 0)
        {
            EventBox.SetActive(false);
        }

        if (HeadphonesEventActive && EventStarting <= 0f && ActiveTime > 0f)
            ActiveTime -= Time.deltaTime;

        // started is cleared before EventEnd so the next lead-in can call EventStart again.
        if (HeadphonesEventActive && EventStarting <= 0f && ActiveTime <= 0f && started == true)
        {
            started = false;
            EventEnd();
        }
    }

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
        // If baldi is inactive or disabled the flag is not set, yet the event still runs its full
        // ActiveTime.
        if (baldi.isActiveAndEnabled == true)
        {
            baldi.HeadphonesOn = true;
        }
        
        Debug.Log("Fog event begins.");
    }

    void EventEnd()
    {
        // Cleared even when EventStart skipped setting it; clearing a flag that is already false
        // changes nothing.
        baldi.HeadphonesOn = false;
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
        PlayerDeafEvent.waitTime = Random.Range(80f, 140f);
        CallingMrNastyGuyEvent.waitTime = Random.Range(80f, 140f);
        HeadphonesEventActive = false;
    }
}
