using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerScript : MonoBehaviour
{
    public GameControllerScript gc;

    public bool InvisCloakOn;
    public bool NameTagActive;
    public AudioSource Alarm;
    public string guiltType;

    public bool jumpRope;
    public GameObject jumpRopeScreen;

    public bool StuckByIvy;
    public bool inSuperFacRoom;

    public bool hasShinyItems;
    public bool CaughtWithItems;

    public bool SlappySpeedGiven;
    public float SpeedTimer;

    public bool PhontyDeath;

    void Update()
    {
        // Items 3, 11 and 12 are the shiny ones that Delilah takes.
        hasShinyItems = false;
        foreach (int id in gc.item)
        {
            if (id == 3 || id == 11 || id == 12)
            {
                hasShinyItems = true;
            }
        }
        CaughtWithItems = hasShinyItems;

        if (SpeedTimer > 0f)
        {
            SpeedTimer -= Time.deltaTime;
        }
        else if (SlappySpeedGiven)
        {
            SlappySpeedGiven = false;
        }

        if (PhontyDeath)
        {
            SceneManager.LoadScene("GameOver");
        }
    }

    /// <summary>
    /// The boost lasts 25 s, as long as Slappy's own wait before he can give another.
    /// </summary>
    public void SlappySpeed()
    {
        SlappySpeedGiven = true;
        SpeedTimer = 25f;
    }

    public void DeactivateJumpRope()
    {
        jumpRope = false;
        jumpRopeScreen.SetActive(false);
    }
}
