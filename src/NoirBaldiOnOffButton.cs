/*
 * Steps the referenced NoirBaldiOnOffScript's DifficultySet down or up by one per click, and
 * mirrors that value to and from the "NoirBaldiOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoirBaldiOnOffButton : MonoBehaviour
{
    Button button;
    public NoirBaldiOnOffScript NoirBaldiOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        NoirBaldiOnOff.DifficultySet = PlayerPrefs.GetFloat("NoirBaldiOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("NoirBaldiOnOff", Mathf.RoundToInt(NoirBaldiOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction, and any name other than "OffButton" or
        // "OnButton" leaves the value unchanged.
        if (name == "OffButton")
        {
            NoirBaldiOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            NoirBaldiOnOff.DifficultySet++;
        }
    }

}
