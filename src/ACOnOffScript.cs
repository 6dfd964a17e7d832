/*
 * Loads the AC on/off setting, clamps it to 0..1 every frame, saves it rounded, and shows Off in
 * red or On in green.
 */
using UnityEngine;
using UnityEngine.UI;

public class ACOnOffScript : MonoBehaviour
{
    public Text DifficultyText;
    public float DifficultySet;

    void Start()
    {
        DifficultySet = PlayerPrefs.GetFloat("ACOnOff");
    }

    void Update()
    {
        PlayerPrefs.SetFloat("ACOnOff", Mathf.RoundToInt(DifficultySet));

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
        // The exact comparisons rely on the clamp in Update. A fractional value such as 0.5
        // survives the clamp and leaves the label unchanged.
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
