/*
 * Steps the referenced DelilahDazzleOnOffScript's DifficultySet down or up by one per click, and
 * mirrors that value to and from the "DelilahDazzleOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class DelilahDazzleOnOffButton : MonoBehaviour
{
    Button button;
    public DelilahDazzleOnOffScript DelilahDazzleOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        DelilahDazzleOnOff.DifficultySet = PlayerPrefs.GetFloat("DelilahDazzleOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("DelilahDazzleOnOff", Mathf.RoundToInt(DelilahDazzleOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing On at 1
        // gives 2, and the next frame sets it back to 1.
        if (name == "OffButton")
        {
            DelilahDazzleOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            DelilahDazzleOnOff.DifficultySet++;
        }
    }

}
