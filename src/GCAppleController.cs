/*
 * Runs a 55-second countdown shown in whole seconds and locks the cursor at start. When the
 * countdown ends, it swaps the tutor object for the baldi object and sets baldiActive, which
 * AppleController reads. It loads the main menu as soon as the player script reports game over.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GCAppleController : MonoBehaviour
{
    public bool mouseLocked;
    public GameObject reticle;
    public CursorControllerScript cursorController;
    public float timer;
    public TMP_Text timerText;

    public GameObject baldi;
    public GameObject tutorBaldi;

    private PlayerScriptAppleControl playerScript;
    public bool baldiActive;
    // Start is called before the first frame update
    void Start()
    {
        LockMouse();
        timer = 55f;
        playerScript = FindObjectOfType<PlayerScriptAppleControl>();
    }

    // Update is called once per frame
    void Update()
    {
        if (timer > 0)
        {
            // On the last frame the timer can dip just below zero. The display rounds up, so 0.4
            // left shows 1 and -0.02 shows 0.
            timer -= (1.0f * Time.deltaTime);
        }
        if (timer <= 0 & !baldi.activeSelf & !baldiActive)
        {
            ActivateBaldi();
        }
        if (playerScript.gameOver)
        {
            SceneManager.LoadScene("MainMenu");
        }
        timerText.text = "Timer:" + Mathf.CeilToInt(timer);
    }

    public void LockMouse()
    {
        cursorController.LockCursor();
        mouseLocked = true;
        reticle.SetActive(true);
    }

    public void UnlockMouse()
    {
        cursorController.UnlockCursor();
        mouseLocked = false;
        reticle.SetActive(false);
    }

    public void ActivateBaldi()
    {
        baldi.SetActive(true);
        tutorBaldi.SetActive(false);
        baldiActive = true;
    }
}
