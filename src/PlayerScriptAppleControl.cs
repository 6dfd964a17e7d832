/*
 * Moves the player in FixedUpdate from the Forward, Strafe and Run axes, using a yaw built from
 * mouse X. It tracks stamina on a slider and a decaying guilt value, and sets gameOver when
 * touching an object named Baldi. The sweeping, hugging, jump-rope and ivy flags replace normal
 * movement. gameOver is read by GCAppleController and CameraAC.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class PlayerScriptAppleControl : MonoBehaviour
{
    public Transform tutorBaldi;
    public GCAppleController gc;

    //Gamemodes
    public BaldiScript baldi;
    public BaldiCountScript TBCScript;
    public TEXEScript TEXEScript;
    public PhontyScript PH;
    public JakcScript jakc;
    public NoirBaldiScript noirBaldiScript;
    public DoorScript door;
    public PlaytimeScript playtime;
    public MathChildScript mathChildScript;
    public FloodEvent FloodEvent;

    public bool gameOver;
    public bool gameOverTEXE;
    public bool PhontyDeath;
    public bool gameOverJakc;
    public bool gameOverNoirBaldi;
    public bool jumpRope;
    public bool sweeping;
    public bool hugging;
    public bool NameTagActive;
    public bool TabletLose;
    public bool InDetentionRoom;
    public bool Outside;
    public bool SlappySpeedGiven;
    public float SpeedTimer;
    public bool AppleLose;
    public bool StuckByIvy;

    public float sweepingFailsave;

    private Quaternion playerRotation;
    public Vector3 frozenPosition;

    
    public float mouseSensitivity;
    public float walkSpeed;
    public float runSpeed;
    public float slowSpeed;
    public float maxStamina;
    public float staminaRate;
    public float guilt;
    public float initGuilt;

    private float moveX;
    private float moveZ;
    private float playerSpeed;

    public float stamina;

    public Rigidbody rb;

    public NavMeshAgent gottaSweep;
    public NavMeshAgent firstPrize;
    public Transform firstPrizeTransform;

    public Slider staminaBar;

    public float db;

    public string guiltType;

    public GameObject jumpRopeScreen;

    public Canvas hud;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        stamina = maxStamina;
        playerRotation = transform.rotation;

        mouseSensitivity = PlayerPrefs.GetFloat("MouseSensitivity");
    }

    void Update()
    {
        MouseMove();
        StaminaCheck();
        GuiltCheck();

        if (rb.velocity.magnitude > 0)
        {
            // Any movement calls LockMouse, which locks the cursor and shows the reticle again.
            gc.LockMouse();
        }

        // While the failsafe timer runs, the early return keeps sweeping and hugging set. Once the
        // timer reaches zero, both are cleared every frame.
        if (sweepingFailsave > 0)
        {
            sweepingFailsave -= Time.deltaTime;

            return;
        }

        sweeping = false;
        hugging = false;
    }

    void FixedUpdate()
    {
        PlayerMove();

    }

    void MouseMove()
    {
        // Yaw builds up in this stored rotation and is applied only in PlayerMove, so mouse input
        // from Update takes effect on the next physics step.
        playerRotation.eulerAngles += new Vector3(0, (Input.GetAxis("Mouse X") * mouseSensitivity), 0);
    }

    void PlayerMove()
    {
        transform.rotation = playerRotation;
        Vector3 walk = new Vector3(0, 0, 0);
        Vector3 strafe = new Vector3(0, 0, 0);

        db = Input.GetAxisRaw("Forward");

        // Running needs positive stamina; at zero or below the player walks even with Run held.
        // Running while moving also raises guilt to at least 0.1, with type running.
        if (stamina > 0)
        {
            if (Input.GetAxisRaw("Run") > 0)
            {
                playerSpeed = runSpeed;

                if (rb.velocity.magnitude > .1f)
                {
                    ResetGuilt("running", .1f);
                }
            }
            else
            {
                playerSpeed = walkSpeed;
            }
        }
        else
        {
            playerSpeed = walkSpeed;
        }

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

        // Free movement applies unless a restraint flag is set. Sweeping takes priority, then
        // hugging, and jump rope or ivy on its own stops the player.
        if (!jumpRope & !sweeping & !hugging & !StuckByIvy)
        {
            rb.velocity = ((walk + strafe).normalized) * playerSpeed;
        }

        else if (sweeping)
        {
            rb.velocity = gottaSweep.velocity + ((walk + strafe).normalized) * playerSpeed * 0.3f;
        }
        else if (hugging)
        {
            // Follows the agent at 1.2 times its velocity, plus a pull toward a point three units
            // ahead of it. That point uses the agent's forward axis with each component rounded to
            // -1, 0 or 1.
            rb.velocity = firstPrize.velocity * 1.2f + ((firstPrizeTransform.position + new Vector3(Mathf.RoundToInt(firstPrizeTransform.forward.x), 0, Mathf.RoundToInt(firstPrizeTransform.forward.z)) * 3) - transform.position);
        }
        else
        {
            rb.velocity = new Vector3(0, 0, 0);
        }
    }

    void StaminaCheck()
    {
        if (rb.velocity.magnitude > .1f)
        {
            if (Input.GetAxisRaw("Run") > 0 && stamina > 0 && Outside != true)
            {
                stamina -= staminaRate * Time.deltaTime;
            }

            // Draining past zero snaps stamina to -5, so the player must recover more than 5 units
            // before running again. For example, -0.2 becomes -5.
            if (stamina < 0 && stamina > -5)
            {
                stamina = -5;
            }
        }
        else if (stamina < maxStamina)
        {
            if (Outside == true)
            {
                stamina += (staminaRate * 2) * Time.deltaTime;
            }
            else
            {
                stamina += staminaRate * Time.deltaTime;
            }
        }
        // The slider takes a percentage: with maxStamina 200 and stamina 50, it shows 25.
        staminaBar.value = stamina / maxStamina * 100;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "Baldi")
        {
            gameOver = true;
            hud.enabled = false;
            jumpRopeScreen.SetActive(false);
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.transform.name == "Baldi")
        {
            gameOver = true;
            hud.enabled = false;
            jumpRopeScreen.SetActive(false);
        }
    }

    void OnTriggerExit(Collider other)
    {

    }

    /// <summary>
    /// Guilt only rises here. A new amount replaces the current guilt and type only when it is at
    /// least as large, so ("running", 0.1) does nothing while guilt is 0.5.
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
        // Guilt falls by one unit per second and can end slightly below zero, which any later
        // ResetGuilt overwrites.
        if (guilt > 0)
        {
            guilt -= Time.deltaTime;
        }
    }
}
