/*
 * Steps the referenced MathChildOnOffScript's DifficultySet down or up by one per click, and
 * mirrors that value to and from the "MathChildOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class MathChildOnOffButton : MonoBehaviour
{
    Button button;
    public MathChildOnOffScript MathChildOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        MathChildOnOff.DifficultySet = PlayerPrefs.GetFloat("MathChildOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("MathChildOnOff", Mathf.RoundToInt(MathChildOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing Off at 0
        // gives -1, and the next frame sets it back to 0.
        if (name == "OffButton")
        {
            MathChildOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            MathChildOnOff.DifficultySet++;
        }
    }

}
