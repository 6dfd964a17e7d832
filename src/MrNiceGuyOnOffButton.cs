/*
 * Steps the referenced MrNiceGuyOnOffScript's DifficultySet down or up by one per click, and
 * mirrors that value to and from the "MrNiceGuyOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class MrNiceGuyOnOffButton : MonoBehaviour
{
    Button button;
    public MrNiceGuyOnOffScript MrNiceGuyOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        MrNiceGuyOnOff.DifficultySet = PlayerPrefs.GetFloat("MrNiceGuyOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("MrNiceGuyOnOff", Mathf.RoundToInt(MrNiceGuyOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing On at 1
        // gives 2, and the next frame sets it back to 1.
        if (name == "OffButton")
        {
            MrNiceGuyOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            MrNiceGuyOnOff.DifficultySet++;
        }
    }

}
