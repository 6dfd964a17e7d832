/*
 * Steps the ThirtyOneP toggle down or up by one, depending on whether this is the Off or On
 * button, and writes it to PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThirtyOnePOnOffButton : MonoBehaviour
{
    public ThirtyOnePOnOffScript ThirtyOnePOnOff;
    private Button button;

    void Start()
    {
        button = GetComponent<Button>();

        button.onClick.AddListener(ChangeAI);

        ThirtyOnePOnOff.DifficultySet = PlayerPrefs.GetFloat("ThirtyOnePOnOff");
    }

    void Update()
    {
        PlayerPrefs.SetFloat("ThirtyOnePOnOff", Mathf.RoundToInt(ThirtyOnePOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The button's role comes from its GameObject name. Any other name makes a click do
        // nothing.
        if (name == "OffButton")
        {
            ThirtyOnePOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            ThirtyOnePOnOff.DifficultySet++;
        }
    }
}
