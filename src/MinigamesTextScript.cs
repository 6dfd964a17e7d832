/*
 * On hover, sets MinigameText to a description when this object is named AppleControlMinigame, and
 * any other name leaves the text unchanged. On hover away it restores the default prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigamesTextScript : MonoBehaviour
{
    public Text MinigameText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnHover()
    {
    if(transform.name == "AppleControlMinigame"){
        MinigameText.text = "Apple Control:Collect all 43 apples in 55 seconds. Can you do it or will you let Baldi slap you..?";
        }
    }
    public void OnHoverAway()
    {
        MinigameText.text = "Hover on the images above to see the desciption on each mode.";
    }
}
