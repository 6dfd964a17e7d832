/*
 * Runs a timed event that activates the MrNastyGuy object. Update drains waitTime only while this
 * event and the five other referenced events are all inactive. At zero it rings the bell, waits
 * EventStarting (3 s), calls EventStart, shows EventBox for 5 s and counts ActiveTime down. When
 * ActiveTime runs out, EventEnd deactivates the object and Reset rerolls this event's timers and
 * each other event's waitTime.
 */
using UnityEngine;

public class CallingMrNastyGuyEvent : MonoBehaviour
{
    public float waitTime;
    public bool CallingMrNastyGuyEventActive;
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
    public HeadphonesEvent HeadphonesEvent;
    public PlayerDeafEvent PlayerDeafEvent;

    public GameObject MrNastyGuy;
    // Start is called before the first frame update
    void Start()
    {
        audioDevice = GetComponent<AudioSource>();

        // The first delay is 80 to 140 seconds of counting, and the event then lasts 60 to 120
        // seconds.
        waitTime = Random.Range(80f, 140f);

        ActiveTime = Random.Range(60f, 120f);

        EventStarting = 3f;
        EventBoxDelay = 5f;
    }

    // Update is called once per frame
    void Update()
    {
        if(waitTime > 0f & !CallingMrNastyGuyEventActive & !FogEvent.FogEventActive & !FloodEvent.FloodEventActive & !PartyEvent.PartyEventActive & !HeadphonesEvent.HeadphonesEventActive & !PlayerDeafEvent.PlayerDeafEventActive){
            waitTime -= 1f * Time.deltaTime;
        }
        if(waitTime <= 0f & !CallingMrNastyGuyEventActive){
            CallingMrNastyGuyEventActive = true;
            audioDevice.PlayOneShot(EventBell);
        }
        if(CallingMrNastyGuyEventActive){
            if(EventStarting > 0){
            EventStarting -= 1f * Time.deltaTime;
            }
        }
        // started makes EventStart run once per event; it is set back to false just before
        // EventEnd.
        if(CallingMrNastyGuyEventActive & EventStarting<= 0f & !started){
            started = true;
            EventStart();
        }
        if(CallingMrNastyGuyEventActive & EventStarting <= 0f){
            if(EventBoxDelay > 0f){
                EventBox.SetActive(true);
                EventBoxDelay -= 1f * Time.deltaTime;
            }
            if(EventBoxDelay <= 0f){
                EventBox.SetActive(false);
            }
        }
        if(CallingMrNastyGuyEventActive & EventStarting <= 0f){
            if(ActiveTime > 0f){
                ActiveTime -= 1f * Time.deltaTime;
            }
        }
        if(CallingMrNastyGuyEventActive & EventStarting <= 0f & ActiveTime <= 0f & started){
            started = false;
            EventEnd();
        }
    }
    void LateUpdate(){
        // Pauses the bell while timeScale is 0 and resumes it once time runs again.
        if(audioDevice.isPlaying & Time.timeScale <= 0){
            audioDevice.Pause();
        }
        else{
            if(Time.timeScale > 0){
                audioDevice.UnPause();
            }
        }
    }
    void EventStart(){
        MrNastyGuy.SetActive(true);
        // Spawnpoint is called only when the MrNastyGuyScript on the just-activated object is
        // active and enabled.
        if(MrNastyGuy.GetComponent<MrNastyGuyScript>().isActiveAndEnabled){
            MrNastyGuy.GetComponent<MrNastyGuyScript>().Spawnpoint();
        }
        Debug.Log("Fog event begins.");
    }
    void EventEnd(){
        MrNastyGuy.SetActive(false);
        Debug.Log("Fog event ends.");
        Reset();
    }
    void Reset(){
        //Timers
        waitTime = Random.Range(80f, 140f);

        ActiveTime = Random.Range(60f, 120f);

        EventStarting = 3f;
        EventBoxDelay = 5f;

        FogEvent.waitTime = Random.Range(80f, 140f);
        FloodEvent.waitTime = Random.Range(80f, 140f);
        PartyEvent.waitTime = Random.Range(80f, 140f);
        HeadphonesEvent.waitTime = Random.Range(80f, 140f);
        PlayerDeafEvent.waitTime = Random.Range(80f, 140f);
        // Clearing the flag lets waitTime count down again. The fresh 80 to 140 second waitTime
        // given to every other event also keeps those events from starting at once.
        CallingMrNastyGuyEventActive = false;
    }
}
