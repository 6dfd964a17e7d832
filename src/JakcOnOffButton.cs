/*
 * Steps the referenced JakcOnOffScript's DifficultySet down or up by one per click, and mirrors
 * that value to and from the "JakcOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class JakcOnOffButton : MonoBehaviour
{
    Button button;
    public JakcOnOffScript JakcOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        JakcOnOff.DifficultySet = PlayerPrefs.GetFloat("JakcOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("JakcOnOff", Mathf.RoundToInt(JakcOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing On at 1
        // gives 2, and the next frame sets it back to 1.
        if (name == "OffButton")
        {
            JakcOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            JakcOnOff.DifficultySet++;
        }
    }

}
