/*
 * Keeps a door locked for a set time. LockDoor sets the flag and the timer, and Update counts the
 * timer down in seconds and then clears the flag.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{
    public bool bDoorLocked;
    public float lockTime;

    void Update()
    {
        if (lockTime > 0f)
        {
            lockTime -= 1f * Time.deltaTime;
        }
        else if (bDoorLocked)
        {
            bDoorLocked = false;
        }
    }

    public void LockDoor(float time)
    {
        bDoorLocked = true;
        lockTime = time;
    }
}
