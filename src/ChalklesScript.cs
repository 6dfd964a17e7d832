/*
 * In spoop mode, counts down while the player stays inside the trigger. Once the count passes
 * minus one, it locks Door for 20 seconds, makes bs hear the player's position, swaps SpawnChk for
 * Chlk and disables cs. Leaving the trigger resets the count to SpawnClip's length and lets the
 * audio play again.
 */
using UnityEngine;

public class ChalklesScript : MonoBehaviour
{
    public AudioSource Audio;
    public AudioClip SpawnClip;
    public DoorScript Door;
    public float TimeTillDemise;
    public bool EnteredRoom;
    public Animator CHKAnim_;
    public Collider RoomCollider;
    public GameObject Chlk;
    public GameObject SpawnChk;
    public ChalklesScript cs;
    public bool AlreadyPlayed;
    public Transform Player;
    public BaldiScript bs;
    public GameControllerScript gc;
    private void Start()
    {
        TimeTillDemise = SpawnClip.length;
    }
    private void Update()
    {
        if (gc.spoopMode)
        {
            if (EnteredRoom)
            {
                TimeTillDemise -= 1f * Time.deltaTime;
                if (!Audio.isPlaying & !AlreadyPlayed)
                {
                    Audio.Play();
                    AlreadyPlayed = true;
                    CHKAnim_.SetBool("EnteredRoom", true);
                }
            }
            else if (!EnteredRoom)
            {
                // Outside the room the count is held at full length every frame, so leaving
                // restarts it.
                TimeTillDemise = SpawnClip.length;
                CHKAnim_.SetBool("EnteredRoom", false);
            }

            // This fires one second after the count reaches zero; for example, a 3-second clip
            // fires after 4 seconds inside.
            if (TimeTillDemise <= -1f)
            {
                Door.LockDoor(20f);
                if (bs.isActiveAndEnabled)
                {
                    bs.Hear(Player.position, 90f);
                }
                Chlk.SetActive(true);
                SpawnChk.SetActive(false);
                cs.enabled = false;
            }
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            EnteredRoom = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            EnteredRoom = false;
            AlreadyPlayed = false;
        }
    }
}
