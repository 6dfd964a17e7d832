using UnityEngine;

public class GameControllerScript : MonoBehaviour
{
    public int[] item = new int[5];
    public int itemSelected;

    public string Gamemode;
    public string CustomMode;

    public bool spoopMode;
    public bool finaleMode;
    public int notebooks;

    public bool mouseLocked;
    public CursorControllerScript cursorController;

    public BaldiScript baldiScrpt;
    public MrNiceGuyScript mrNiceGuyScript;

    public AudioSource audioDevice;
    public AudioClip aud_GlassBreak;

    void Start()
    {
        // The mode buttons save the picked mode under this key.
        Gamemode = PlayerPrefs.GetString("CurrentGamemode");
        audioDevice = GetComponent<AudioSource>();
        LockMouse();
    }

    void Update()
    {
        // The "Pause" button stops game time; the next press lets it go on.
        if (Input.GetButtonDown("Pause"))
        {
            Time.timeScale = Time.timeScale != 0f ? 0f : 1f;
        }
    }

    void LateUpdate()
    {
        // All sound follows the time scale once every script's Update has seen it.
        AudioListener.pause = Time.timeScale == 0f;
    }

    /// <summary>
    /// The item goes into the first empty slot (0). With all five slots full it is not taken.
    /// </summary>
    public void CollectItem(int item_ID)
    {
        for (int i = 0; i < item.Length; i++)
        {
            if (item[i] == 0)
            {
                item[i] = item_ID;
                return;
            }
        }
    }

    public void LoseItem(int id)
    {
        item[id] = 0;
    }

    public void ResetItem()
    {
        item[itemSelected] = 0;
    }

    public void GlassBottleBreak()
    {
        audioDevice.PlayOneShot(aud_GlassBreak);
    }

    public void ActivateSpoopMode()
    {
        spoopMode = true;
        baldiScrpt.gameObject.SetActive(true);
    }

    public void ActivateLearningGame()
    {
        UnlockMouse();
    }

    public void LockMouse()
    {
        cursorController.LockCursor();
        mouseLocked = true;
    }

    public void UnlockMouse()
    {
        cursorController.UnlockCursor();
        mouseLocked = false;
    }
}
