/*
 * Steps the referenced LoganOnOffScript's DifficultySet down or up by one per click, and mirrors
 * that value to and from the "LoganOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoganOnOffButton : MonoBehaviour
{
    Button button;
    public LoganOnOffScript LoganOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        LoganOnOff.DifficultySet = PlayerPrefs.GetFloat("LoganOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("LoganOnOff", Mathf.RoundToInt(LoganOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing On at 1
        // gives 2, and the next frame sets it back to 1.
        if (name == "OffButton")
        {
            LoganOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            LoganOnOff.DifficultySet++;
        }
    }

}
