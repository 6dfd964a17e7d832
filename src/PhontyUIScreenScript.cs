/*
 * Drives the winding screen. Its button sets the Phonty countdown to the 211 cap and plays the
 * crank's TurnRight animation. Update unlocks the mouse every frame and returns the crank to
 * TurnLeft on frames with no click.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;


public class PhontyUIScreenScript : MonoBehaviour
{

    public PhontyScript ps;
    public bool On;
    public Animator CrankAnim;
    public Button WindButton;
    public GameControllerScript gc;
    // Start is called before the first frame update
    void Start()
    {
        CrankAnim.SetTrigger("TurnLeft");
        print("Hello World!");
        WindButton.onClick.AddListener(new UnityAction(Wind));
    }
    public void Wind()
    {
            CrankAnim.SetTrigger("TurnRight");
            CrankAnim.ResetTrigger("TurnLeft");
            ps.PhontyTimeValue = 211;
            On = true;
    }
    // Update is called once per frame
    void Update()
    {
        gc.UnlockMouse();
        // A click sets On, the next Update clears it, and any later Update without a click
        // switches the crank back to TurnLeft.
        if (On)
        {
            On = false;
        }
        else
        {
            CrankAnim.ResetTrigger("TurnRight");
            CrankAnim.SetTrigger("TurnLeft");
        }
    }
}
