/*
 * Steps the referenced IvyTomsonOnOffScript's DifficultySet down or up by one per click, and
 * mirrors that value to and from the "IvyTomsonOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class IvyTomsonOnOffButton : MonoBehaviour
{
    Button button;
    public IvyTomsonOnOffScript IvyTomsonOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        IvyTomsonOnOff.DifficultySet = PlayerPrefs.GetFloat("IvyTomsonOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("IvyTomsonOnOff", Mathf.RoundToInt(IvyTomsonOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing Off at 0
        // gives -1, and the next frame sets it back to 0.
        if (name == "OffButton")
        {
            IvyTomsonOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            IvyTomsonOnOff.DifficultySet++;
        }
    }

}
