/*
 * Loads a saved on/off setting, clamps it to 0..1 every frame, saves it rounded to PlayerPrefs,
 * and shows Off in red or On in green.
 */
using UnityEngine;
using UnityEngine.UI;

public class ABMOnOffScript : MonoBehaviour
{
    public Text DifficultyText;
    public float DifficultySet;

    void Start()
    {
        DifficultySet = PlayerPrefs.GetFloat("ABMOnOff");
    }

    void Update()
    {
        PlayerPrefs.SetFloat("ABMOnOff", Mathf.RoundToInt(DifficultySet));

        if (DifficultySet <= 0)
        {
            DifficultySet = 0;
        }
        else if (DifficultySet >= 1)
        {
            DifficultySet = 1;
        }

        DifficultyCheck();
    }

    public void DifficultyCheck()
    {
        // The exact comparisons work because Update clamps first. A stored fraction such as 0.5
        // passes both clamps unchanged, matches neither branch here, and leaves the text as it
        // was.
        if (DifficultySet == 0)
        {
            DifficultyText.text = "Off";
            DifficultyText.color = Color.red;
        }
        else if (DifficultySet == 1)
        {
            DifficultyText.text = "On";
            DifficultyText.color = Color.green;
        }
    }
}
