/*
 * Shows a description in ModeText of the mode button under the cursor, chosen by the GameObject's
 * name from four buttons, and restores the default prompt on hover away. An unknown name leaves
 * the text unchanged on hover.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeTextScript : MonoBehaviour
{
    public Text ModeText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnHover()
    {
    if(transform.name == "StoryButton"){
            ModeText.text = "Story Mode: Collect all 6 notebooks and reach all the elevators to win.";
        }
        else if(transform.name == "EndlessButton"){
            // Reads HighBooks from PlayerPrefs at each hover, and PlayerPrefs.GetInt gives 0 for a
            // key never saved.
            ModeText.text = "Endless Mode: Collect as many notebooks as you can!\nHigh Score: " + PlayerPrefs.GetInt("HighBooks") + " Notebooks";
        }
        else if(transform.name == "CustomButton"){
            ModeText.text = "Custom Mode: Make your own challenge by setting which character you want to have in the school. Note that Baldi, Principal, Gotta Sweep, Mr. Nasty Guy, Freek-a-Delka and Sinsum will always be there!";
        }
        else if(transform.name == "MinigamesButton"){
            ModeText.text = "Minigames Mode: Choose one of the minigames and play them! They all have a special plot!";
        }
    }
    public void OnHoverAway()
    {
        ModeText.text = "Hover on the images above to see the desciption on each mode.";
    }
}
