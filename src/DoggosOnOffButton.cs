/*
 * Steps the referenced DoggosOnOffScript's DifficultySet down or up by one per click, and mirrors
 * that value to and from the "DoggosOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoggosOnOffButton : MonoBehaviour
{
    Button button;
    public DoggosOnOffScript DoggosOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        DoggosOnOff.DifficultySet = PlayerPrefs.GetFloat("DoggosOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("DoggosOnOff", Mathf.RoundToInt(DoggosOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing Off at 0
        // gives -1, and the next frame sets it back to 0.
        if (name == "OffButton")
        {
            DoggosOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            DoggosOnOff.DifficultySet++;
        }
    }

}
