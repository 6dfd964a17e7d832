/*
 * Steps the referenced JasperOnOffScript's DifficultySet down or up by one per click, and mirrors
 * that value to and from the "JasperOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class JasperOnOffButton : MonoBehaviour
{
    Button button;
    public JasperOnOffScript JasperOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        JasperOnOff.DifficultySet = PlayerPrefs.GetFloat("JasperOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("JasperOnOff", Mathf.RoundToInt(JasperOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing Off at 0
        // gives -1, and the next frame sets it back to 0.
        if (name == "OffButton")
        {
            JasperOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            JasperOnOff.DifficultySet++;
        }
    }

}
