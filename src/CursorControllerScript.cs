/*
 * Locks and hides the system cursor, or frees and shows it, for the game controller's LockMouse
 * and UnlockMouse.
 */
using UnityEngine;

public class CursorControllerScript : MonoBehaviour
{
    public void LockCursor()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    public void UnlockCursor()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
}
