/*
 * Runs a wind-up character. A countdown, mirrored on a slider, turns it angry at zero, after which
 * it chases the player at speed 30 and sets the player's death flag on contact. Clicking it from
 * within 20 units while it is calm opens the winding screen, whose button refills the countdown.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class PhontyScript : MonoBehaviour
{
    public GameObject PhontyScreen;
    public NavMeshAgent PhontyAi;
    public GameControllerScript Gc;
    public AudioSource MusicSource;
    public AudioSource AngryMusicSource;
    public Animator PhontyAnim;
    public Slider PhontyTime;
    public PlayerScript ps;
    public GameObject Player;
    public float PhontyTimeValue = 0;
    public bool Angry = false;
    public bool SetPhontyAI;
    public GameObject PhontyNormal;
    public GameObject PhontyAngry;
    public void Start()
    {
        MusicSource.Play();
        PhontyTime.value = 200f;
        PhontyAi.isStopped = true;
    }
    public void Update()
    {
        PhontyTime.value = PhontyTimeValue;
        // Counts down one unit per second; winding sets the value to 211, the cap enforced below.
        if (PhontyTimeValue > 0f)
        {
            PhontyTimeValue -= 1f * Time.deltaTime;
        }
        // Reads the slider just set from PhontyTimeValue, so the switch fires once the countdown
        // reaches 0.01 or less, and only once.
        if (PhontyTime.value <= 0.01 & !Angry)
        {
            Angry = true;
            MusicSource.Stop();
            AngryMusicSource.Play();
            // SetPhontyAI keeps the chase block below running on every later frame.
            SetPhontyAI = true;   
            PhontyAi.speed = 30f;
            Debug.Log("Chase...");
            PhontyNormal.SetActive(false);
            PhontyAngry.SetActive(true);
            PhontyAi.SetDestination(Player.transform.position);
            if (PhontyAi.isStopped == true)
            {
                PhontyAi.isStopped = false;
            }
        }
        if(PhontyTimeValue > 211)
        {
            PhontyTimeValue = 211;
        }
        // Re-targets the player's current position every frame while angry.
        if (Angry == true || SetPhontyAI == true)
        {
            PhontyAi.SetDestination(Player.transform.position);
            PhontyAi.speed = 30f;
        }

    }

    public void OnMouseDown()
    {
        if (!Angry & !SetPhontyAI & (transform.position - Player.transform.position).magnitude <= 20f)
        {
            PhontyScreen.SetActive(true);
            Debug.Log("Opened");
            Gc.mouseLocked = false;
            Gc.UnlockMouse();
        }

    }
    public void OnTriggerEnter(Collider Other)
    {
    // Contact counts only while angry; it sets the player's death flag and stores "Phonty" under
    // the PlayerPrefs key.
    if(Other.name == "Player" && Other.tag == "Player" && Angry == true & SetPhontyAI == true)
            {
                ps.PhontyDeath = true;
                PlayerPrefs.SetString("PersonThatGameOveredYou", "Phonty");
            }
}
}
