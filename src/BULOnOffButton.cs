/*
 * Steps the BUL toggle down or up by one, depending on whether this is the Off or On button, and
 * writes it to PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BULOnOffButton : MonoBehaviour
{
    public BULOnOffScript BULOnOff;
    private Button button;

    void Start()
    {
        button = GetComponent<Button>();

        button.onClick.AddListener(ChangeAI);

        BULOnOff.DifficultySet = PlayerPrefs.GetFloat("BULOnOff");
    }

    void Update()
    {
        PlayerPrefs.SetFloat("BULOnOff", Mathf.RoundToInt(BULOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The button's role comes from its GameObject name. Any other name makes a click do
        // nothing.
        if (name == "OffButton")
        {
            BULOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            BULOnOff.DifficultySet++;
        }
    }
}
