/*
 * Runs the fog event on the same six-event scheduler as its siblings. waitTime counts down only
 * while no event is active; then the bell rings, a 3-second lead-in passes, and EventStart fades
 * the fog in and loops the music while the event box shows for 5 seconds. When ActiveTime runs
 * out, EventEnd fades the fog out, stops the music, and Reset rerolls this event's timers and
 * every sibling's waitTime. Both fades are coroutines that write RenderSettings fog directly, and
 * neither is started while TheTest.Blinded is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FogEvent : MonoBehaviour
{
    public float waitTime;
    public bool FogEventActive;
    public float ActiveTime;
    public float EventStarting;
    public float EventBoxDelay;
    public bool started;

    public GameObject EventBox;
    public AudioSource audioDevice;
    public AudioClip EventBell;
    public FloodEvent FloodEvent;
    public PartyEvent PartyEvent;
    public HeadphonesEvent HeadphonesEvent;
    public PlayerDeafEvent PlayerDeafEvent;
    public CallingMrNastyGuyEvent CallingMrNastyGuyEvent;

    // Things to handle fog
    const float fogDensity = 0.05f;
    /// <summary>
    /// Density change per second; going from zero to fogDensity of 0.05 takes 0.05 / 0.025 = 2
    /// seconds.
    /// </summary>
    const float fogSpeed = 0.025f;

    public TheTestScript TheTest;

    // The audio source that plays the fog music
    [SerializeField] public AudioSource audMan;

    // The music to play during the fog
    [SerializeField] public AudioClip music;

    /// <summary>
    /// Applied to RenderSettings.fogColor when the fog fades in.
    /// </summary>
    [HideInInspector] public Color fogColor = Color.white;

    // Start is called before the first frame update
    void Start()
    {
        audioDevice = GetComponent<AudioSource>();

        // Grabs the source for the audio manager
        audMan = GetComponent<AudioSource>();

        waitTime = Random.Range(80f, 140f);
        ActiveTime = Random.Range(60f, 120f);
        EventStarting = 3f;
        EventBoxDelay = 5f;

    }
    
    // Update is called once per frame
    void Update()
    {
        if (waitTime > 0f && !FogEventActive && !FloodEvent.FloodEventActive && !PartyEvent.PartyEventActive && !HeadphonesEvent.HeadphonesEventActive && !PlayerDeafEvent.PlayerDeafEventActive && !CallingMrNastyGuyEvent.CallingMrNastyGuyEventActive)
            waitTime -= Time.deltaTime;
        if (waitTime <= 0f && !FogEventActive)
        {
            FogEventActive = true;
            audioDevice.PlayOneShot(EventBell);
        }

        if (FogEventActive && EventStarting > 0)
        {
            EventStarting -= Time.deltaTime;
        }

        if (FogEventActive && EventStarting <= 0f && started == false)
        {
            started = true;
            EventStart();
        }

        if (FogEventActive && EventStarting <= 0f && EventBoxDelay > 0)
        {
            EventBox.SetActive(true);
            EventBoxDelay -= Time.deltaTime;
        }
        if (FogEventActive && EventStarting <= 0f && EventBoxDelay <= 0)
        {
            EventBox.SetActive(false);
        }

        if (FogEventActive && EventStarting <= 0f && ActiveTime > 0f)
            ActiveTime -= Time.deltaTime;

        if (FogEventActive && EventStarting <= 0f && ActiveTime <= 0f && started == true)
        {
            started = false;
            EventEnd();
        }
    }
    /// <summary>
    /// Pausing here also pauses the fog music, since it plays on the same source.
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



    private IEnumerator FadeOnFog()
    {
        RenderSettings.fogColor = fogColor;
        RenderSettings.fogDensity = (0f);
        RenderSettings.fog = true;

        // Raises density a little each frame; if TheTest.Blinded becomes true the loop stops, and
        // the line after it snaps density to full.
        while (RenderSettings.fogDensity < fogDensity & !TheTest.Blinded)
        {
            RenderSettings.fogDensity += fogSpeed * Time.deltaTime;
            yield return null;
        }

        RenderSettings.fogDensity = fogDensity;
    }

    private IEnumerator FadeOffFog()
    {
        // Starts from full density whatever the current value is, then lowers it at fogSpeed per
        // second, taking about 2 seconds to reach zero.
        RenderSettings.fogDensity = fogDensity;

        while (RenderSettings.fogDensity > 0f & !TheTest.Blinded)
        {
            RenderSettings.fogDensity -= fogSpeed * Time.deltaTime;
            yield return null;
        }

        RenderSettings.fogDensity = 0f;
        // Fog is turned off only after density is back at zero.
        RenderSettings.fog = false;
    }

    void EventStart()
    {

        // While blinded, the fade is not started, so RenderSettings fog is left as it is.
        if (!TheTest.Blinded)
        {
            StartCoroutine(FadeOnFog());
        }

        // Starts playing audio
        audMan.clip = music;
        // Looping keeps the music going for the whole ActiveTime; EventEnd stops it.
        audMan.loop = true;
        audMan.Play();

        Debug.Log("Fog event begins.");
    }

    void EventEnd()
    {
        if (!TheTest.Blinded)
        {
            StartCoroutine(FadeOffFog());
        }

        // Stops audio
        audMan.loop = false;
        audMan.Stop();

        Debug.Log("Fog event ends.");
        Reset();
    }

    void Reset()
    {
        waitTime = Random.Range(80f,140f);
        ActiveTime = Random.Range(60f,120f);
        EventStarting = 3f;
        EventBoxDelay = 5f;
        FloodEvent.waitTime = Random.Range(80f, 140f);
        PartyEvent.waitTime = Random.Range(80f, 140f);
        HeadphonesEvent.waitTime = Random.Range(80f, 140f);
        PlayerDeafEvent.waitTime = Random.Range(80f, 140f);
        CallingMrNastyGuyEvent.waitTime = Random.Range(80f, 140f);
        FogEventActive = false;
    }

}
