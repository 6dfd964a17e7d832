/*
 * Controls a click-to-open door that starts locked. A left click on its trigger from within
 * openingDistance opens it, but only after UnlockDoor has been called, and the door closes itself
 * three seconds later. Opening disables both barrier colliders and puts the open material on both
 * faces; closing reverses this. SilenceDoor mutes the door sounds until four closings have passed.
 */
using UnityEngine;

public class RUSTLabyrinthDoor : MonoBehaviour
{
    public float openingDistance;

    public Transform player;

    public MeshCollider barrier;
    public MeshCollider trigger;
    public MeshCollider invisibleBarrier;

    public MeshRenderer inside;
    public MeshRenderer outside;

    public AudioClip doorOpen,
        doorClose;

    public Material closed,
        open;

    [HideInInspector]
    public bool bDoorOpen;
    bool bDoorLocked;
    public int silentOpens = 0;

    /// <summary>
    /// Seconds left before the door closes on its own; OpenDoor sets it to 3.
    /// </summary>
    float openTime;
    public float lockTime;

    AudioSource myAudio;

    // Start is called before the first frame update
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        bDoorLocked = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (openTime > 0)
            openTime -= 1f * Time.deltaTime;
        if (openTime <= 0 && bDoorOpen == true)
        {
            barrier.enabled = true;
            invisibleBarrier.enabled = true;
            bDoorOpen = false;
            inside.sharedMaterial = closed;
            outside.sharedMaterial = closed;
            // The door sounds only play while silentOpens is 0 or less; each silent close counts one down.
            if (silentOpens <= 0)
                myAudio.PlayOneShot(doorClose, 1f);
            else
                silentOpens--;
        }

        // Clicks are ignored while timeScale is 0.
        if (Input.GetMouseButtonDown(0) & Time.timeScale != 0)
        {
            if (
                Physics.Raycast(
                    Camera.main.ScreenPointToRay(Input.mousePosition),
                    out RaycastHit hit
                )
            )
            {
                // The ray must hit the trigger collider itself, so any collider in front of it
                // blocks the click.
                if (
                    hit.collider == trigger
                    && Vector3.Distance(player.position, transform.position) < openingDistance
                    && !bDoorLocked
                )
                {
                    OpenDoor();
                }
            }
        }
    }

    public void OpenDoor()
    {
        // An already open door makes no sound again; calling this while it is open only restarts
        // the 3-second timer.
        if (silentOpens <= 0 && bDoorOpen == false)
            myAudio.PlayOneShot(doorOpen, 1f);

        barrier.enabled = false;
        invisibleBarrier.enabled = false;
        bDoorOpen = true;
        inside.sharedMaterial = open;
        outside.sharedMaterial = open;
        openTime = 3f;
    }

    /// <summary>
    /// Locking only blocks the click path in Update; OpenDoor does not check bDoorLocked, so other
    /// callers can still open the door.
    /// </summary>
    public void LockDoor(float time)
    {
        bDoorLocked = true;
        lockTime = time;
    }

    public void UnlockDoor()
    {
        bDoorLocked = false;
    }

    public void SilenceDoor()
    {
        // Example: after this call, the next four closes are silent and count silentOpens down to
        // 0, and opens stay silent until it reaches 0.
        silentOpens = 4;
    }
}
