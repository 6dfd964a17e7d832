/*
 * Runs a power generator that the player restarts by clicking it from within 15 units, giving 300
 * seconds of light. A click resets PGTimer, starts the hum on audioDevice2, sets white ambient
 * light and hides the seven Torches. Update drains the timer down to 5 and picks a sprite by
 * 20-second band. At 5 or below it switches to black light, plays the power-off clip, stops the
 * hum and shows the torches, once per power cycle because PoweredDown guards it.
 */
using UnityEngine;

public class PGScript : MonoBehaviour
{
    public Transform player;
    public AudioSource audioDevice1;
    public AudioSource audioDevice2;
    public AudioClip audPowerOn;
    public AudioClip audPowerOff;
    public GameObject[] Torches = new GameObject[7];

    public Sprite[] PGSprites = new Sprite[15];

    public float PGTimer;
    private SpriteRenderer PGSpriteRenderer;
    public bool PoweredDown;
    // Start is called before the first frame update
    void Start()
    {
        PGSpriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        // The ray is cast from the mouse through the main camera and is skipped while timeScale is
        // 0.
        if(Input.GetMouseButtonDown(0) && Time.timeScale != 0f && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            if(hit.transform.name == "PowerGenerator" && Vector3.Distance(player.position, this.transform.position) < 15f)
            {
                PGTimer = 300f;
                // With no braces, only the power-on clip depends on audioDevice1 being idle; the
                // lines below run on every valid click.
                if(!audioDevice1.isPlaying)
                        audioDevice1.PlayOneShot(audPowerOn);
                        audioDevice2.Play();
                        PoweredDown = false;
                        RenderSettings.ambientLight = Color.white;
                        Torches[0].SetActive(false);
                        Torches[1].SetActive(false);
                        Torches[2].SetActive(false);
                        Torches[3].SetActive(false);
                        Torches[4].SetActive(false);
                        Torches[5].SetActive(false);
                        Torches[6].SetActive(false);
                        
            }
        }
        // The timer stops draining once it is no longer above 5. A PGTimer at or below 5 on the
        // first Update (0, for example) powers down straight away.
        if(PGTimer > 5f)
        {
            PGTimer -= 1f * Time.deltaTime;
        }
        if(PGTimer <= 5f & !PoweredDown)
        {
            RenderSettings.ambientLight = Color.black;
            PoweredDown = true;
            audioDevice1.PlayOneShot(audPowerOff);
            audioDevice2.Stop();
            PGSpriteRenderer.sprite = PGSprites[14];
            Torches[0].SetActive(true);
            Torches[1].SetActive(true);
            Torches[2].SetActive(true);
            Torches[3].SetActive(true);
            Torches[4].SetActive(true);
            Torches[5].SetActive(true);
            Torches[6].SetActive(true);
        }
         // Each band is 20 seconds wide with the upper bound included; for example, PGTimer 250
         // falls between 260 and 240 and shows PGSprites[2]. The last band, 40 to 5, is 35 seconds
         // wide, and PGSprites[14] is set only on power-off.
         if(PGTimer <= 300f & PGTimer > 280f)
        {
            PGSpriteRenderer.sprite = PGSprites[0];
        }
         if(PGTimer <= 280f & PGTimer > 260f)
        {
            PGSpriteRenderer.sprite = PGSprites[1];
        }
         if(PGTimer <= 260f & PGTimer > 240f)
        {
            PGSpriteRenderer.sprite = PGSprites[2];
        }
         if(PGTimer <= 240f & PGTimer > 220f)
        {
            PGSpriteRenderer.sprite = PGSprites[3];
        }
         if(PGTimer <= 220f & PGTimer > 200f)
        {
            PGSpriteRenderer.sprite = PGSprites[4];
        }
         if(PGTimer <= 200f & PGTimer > 180f)
        {
            PGSpriteRenderer.sprite = PGSprites[5];
        }
         if(PGTimer <= 180f & PGTimer > 160f)
        {
            PGSpriteRenderer.sprite = PGSprites[6];
        }
         if(PGTimer <= 160f & PGTimer > 140f)
        {
            PGSpriteRenderer.sprite = PGSprites[7];
        }
         if(PGTimer <= 140f & PGTimer > 120f)
        {
            PGSpriteRenderer.sprite = PGSprites[8];
        }
         if(PGTimer <= 120f & PGTimer > 100f)
        {
            PGSpriteRenderer.sprite = PGSprites[9];
        }
         if(PGTimer <= 100f & PGTimer > 80f)
        {
            PGSpriteRenderer.sprite = PGSprites[10];
        }
         if(PGTimer <= 80f & PGTimer > 60f)
        {
            PGSpriteRenderer.sprite = PGSprites[11];
        }
         if(PGTimer <= 60f & PGTimer > 40f)
        {
            PGSpriteRenderer.sprite = PGSprites[12];
        }
         if(PGTimer <= 40f & PGTimer > 5f)
        {
            PGSpriteRenderer.sprite = PGSprites[13];
        }
    }
}
