/*
 * Steps the AC toggle down or up by one, depending on whether this is the Off or On button, and
 * saves it to PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ACOnOffButton : MonoBehaviour
{
    public ACOnOffScript ACOnOff;
    private Button button;

    void Start()
    {
        button = GetComponent<Button>();

        button.onClick.AddListener(ChangeAI);

        ACOnOff.DifficultySet = PlayerPrefs.GetFloat("ACOnOff");
    }

    void Update()
    {
        PlayerPrefs.SetFloat("ACOnOff", Mathf.RoundToInt(ACOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The button's role comes from its GameObject name. Any other name makes a click do
        // nothing.
        if (name == "OffButton")
        {
            ACOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            ACOnOff.DifficultySet++;
        }
    }
}
