/*
 * Breaks a thrown glass bottle on trigger contact with Slappy, Baldi, any of three named walls or
 * either machine; each case calls GlassBottleBreak and destroys the bottle. Slappy gets a 50–80
 * second speed cooldown, a juice sprite and a splash sound. Baldi is hit only when he is not
 * already covered in juice and not eating an apple. Any other collider leaves the bottle intact.
 */
using UnityEngine;

public class JuiceBottleScript : MonoBehaviour
{
    public AudioSource audioDevice;
    public AudioClip audBreak;
    public SlappyMcBelterzScript slb;
    public GameControllerScript gc;
    public BaldiScript baldiScript;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        // Colliders are matched by GameObject name, so renaming them changes which branch runs.
        if(other.name == "SlappyMcBelterz")
        {
            gc.GlassBottleBreak();
            slb.speedCool = Random.Range(50f, 80f);
            slb.SlappySprite.sprite = slb.Juice;
            slb.audioDevice.PlayOneShot(slb.audSplash);
            Destroy(gameObject);
        }
        else if (other.name == "Baldi" & !baldiScript.CoveredInJuice & !baldiScript.AppleEating)
        {
            gc.GlassBottleBreak();
            baldiScript.JuiceBottle();
            Destroy(gameObject);
        }
        else if (other.name == "Wall" || other.name == "Wall (1)" || other.name == "Wall (2)")
        {
            gc.GlassBottleBreak();
            Destroy(gameObject);
        }
        else if (other.name == "BSODAMachine" || other.name == "ZestyMachine")
        {
            gc.GlassBottleBreak();
            Destroy(gameObject);
        }
    }
}
