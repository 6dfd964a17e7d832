/*
 * Keeps one on/off setting as a float. It loads the value from the "FrankOnOff" PlayerPrefs key (0
 * when the key is absent), and each frame it saves the value rounded, clamps it to 0–1 and updates
 * the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrankOnOffScript : MonoBehaviour
{
    public Text DifficultyText;
    public float DifficultySet;

    void Start()
    {
        DifficultySet = PlayerPrefs.GetFloat("FrankOnOff");
    }

    void Update()
    {
        PlayerPrefs.SetFloat("FrankOnOff", Mathf.RoundToInt(DifficultySet));
        if (DifficultySet <= 0f)
        {
            DifficultySet = 0f;
        }
        else if (DifficultySet >= 1f)
        {
            DifficultySet = 1f;
        }

        DifficultyCheck();
    }

    public void DifficultyCheck()
    {
        // Only an exact 0 or 1 changes the label, so a value such as 0.5 leaves the previous text
        // and color.
        if (DifficultySet == 0f)
        {
            DifficultyText.text = "Off";
            DifficultyText.color = Color.red;
        }
        else if (DifficultySet == 1f)
        {
            DifficultyText.text = "On";
            DifficultyText.color = Color.green;
        }
    }

}
