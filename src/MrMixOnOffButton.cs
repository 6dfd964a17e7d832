/*
 * Steps the referenced MrMixOnOffScript's DifficultySet down or up by one per click, and mirrors
 * that value to and from the "MrMixOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class MrMixOnOffButton : MonoBehaviour
{
    Button button;
    public MrMixOnOffScript MrMixOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        MrMixOnOff.DifficultySet = PlayerPrefs.GetFloat("MrMixOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("MrMixOnOff", Mathf.RoundToInt(MrMixOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing Off at 0
        // gives -1, and the next frame sets it back to 0.
        if (name == "OffButton")
        {
            MrMixOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            MrMixOnOff.DifficultySet++;
        }
    }

}
