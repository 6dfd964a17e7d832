/*
 * Steps the referenced MockingGuyOnOffScript's DifficultySet down or up by one per click, and
 * mirrors that value to and from the "MockingGuyOnOff" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class MockingGuyOnOffButton : MonoBehaviour
{
    Button button;
    public MockingGuyOnOffScript MockingGuyOnOff;
   
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeAI);
        MockingGuyOnOff.DifficultySet = PlayerPrefs.GetFloat("MockingGuyOnOff");

    }

    void Update()
    {
        PlayerPrefs.SetFloat("MockingGuyOnOff", Mathf.RoundToInt(MockingGuyOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The GameObject name picks the direction. The script clamps later, so pressing On at 1
        // gives 2, and the next frame sets it back to 1.
        if (name == "OffButton")
        {
            MockingGuyOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            MockingGuyOnOff.DifficultySet++;
        }
    }

}
