/*
 * Steps the referenced FrankOnOffScript's DifficultySet down or up by one per click, and mirrors
 * that value to and from the "FrankOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrankOnOffButton : MonoBehaviour
{
    Button button;
    public FrankOnOffScript FrankOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        FrankOnOff.DifficultySet = PlayerPrefs.GetFloat("FrankOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("FrankOnOff", Mathf.RoundToInt(FrankOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing On at 1
        // gives 2, and the next frame sets it back to 1.
        if (name == "OffButton")
        {
            FrankOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            FrankOnOff.DifficultySet++;
        }
    }

}
