/*
 * Drives the player. Each frame, Update runs the stamina and guilt timers, scans gc's item slots
 * for the shiny IDs, counts down Slappy's boost and loads the GameOver scene once PhontyDeath is
 * set. Each physics step, FixedUpdate sets the Rigidbody's velocity from the Forward, Strafe and
 * Run axes, and running raises guilt through ResetGuilt, which the principal reads. rb is looked
 * up in Start, and gc must be assigned before the first Update because its items are read there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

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

    public float walkSpeed;
    public float runSpeed;
    public float maxStamina;
    public float staminaRate;
    /// <summary>
    /// Runs from maxStamina down to as low as -5. StaminaCheck drains it only while the player
    /// moves with Run held, and refills it only while the player is nearly still.
    /// </summary>
    public float stamina;
    /// <summary>
    /// Seconds of guilt left, with guiltType naming its cause. ResetGuilt can only raise it and
    /// GuiltCheck lowers it, so it can end a little below zero.
    /// </summary>
    public float guilt;

    public Rigidbody rb;
    public Slider staminaBar;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        stamina = maxStamina;
    }

    void Update()
    {
        StaminaCheck();
        GuiltCheck();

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

    void FixedUpdate()
    {
        PlayerMove();
    }

    void PlayerMove()
    {
        Vector3 walk = new Vector3(0, 0, 0);
        Vector3 strafe = new Vector3(0, 0, 0);
        float playerSpeed = walkSpeed;

        // Running needs stamina left, and a player seen running is guilty of it.
        if (stamina > 0 && Input.GetAxisRaw("Run") > 0)
        {
            playerSpeed = runSpeed;
            if (rb.velocity.magnitude > .1f)
            {
                // This runs on every physics step of running, so guilt stays at 0.1 or more and
                // runs out about 0.1 s after the run ends. rb.velocity still holds the previous
                // step's value, so holding Run while standing adds no guilt.
                ResetGuilt("running", .1f);
            }
        }

        // Only the sign of each axis counts, so a half-pressed input still gives full speed.
        if (Input.GetAxis("Forward") > 0)
        {
            walk = transform.forward;
        }
        else if (Input.GetAxis("Forward") < 0)
        {
            walk = transform.forward * -1f;
        }

        if (Input.GetAxis("Strafe") > 0)
        {
            strafe = transform.right;
        }
        else if (Input.GetAxis("Strafe") < 0)
        {
            strafe = transform.right * -1f;
        }

        if (!jumpRope & !StuckByIvy)
        {
            // Normalizing keeps diagonal moves at the same speed: forward (0,0,1) plus right
            // (1,0,0) gives (0.71,0,0.71) before scaling. The whole velocity is replaced, vertical
            // part included.
            rb.velocity = ((walk + strafe).normalized) * playerSpeed;
        }
        else
        {
            // While the jump rope is on or Ivy holds the player, every step sets the velocity to
            // zero.
            rb.velocity = new Vector3(0, 0, 0);
        }
    }

    void StaminaCheck()
    {
        if (rb.velocity.magnitude > .1f)
        {
            if (Input.GetAxisRaw("Run") > 0 && stamina > 0)
            {
                // With maxStamina 100 and staminaRate 10, running from full empties stamina in 10
                // s.
                stamina -= staminaRate * Time.deltaTime;
            }

            // Run out, stamina must come back past 5 units before running works again.
            if (stamina < 0 && stamina > -5)
            {
                stamina = -5;
            }
        }
        else if (stamina < maxStamina)
        {
            // Stamina can pass maxStamina by up to one frame's step, for example 99.9 + 10 × 0.02
            // = 100.1.
            stamina += staminaRate * Time.deltaTime;
        }
        staminaBar.value = stamina / maxStamina * 100;
    }

    /// <summary>
    /// Guilt changes only when the new amount is at least the current one, so a longer offence is
    /// not cut short. With guilt at 1.5 from another cause, running's 0.1 leaves both guilt and
    /// guiltType as they were.
    /// </summary>
    public void ResetGuilt(string type, float amount)
    {
        if (amount >= guilt)
        {
            guilt = amount;
            guiltType = type;
        }
    }

    void GuiltCheck()
    {
        // Guilt wears off at one unit per second.
        if (guilt > 0)
        {
            guilt -= Time.deltaTime;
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
