/*
 * Steps the linked toggle's value down or up by one from an Off or On button, and writes it to
 * PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ABMOnOffButton : MonoBehaviour
{
    public ABMOnOffScript ABMOnOff;
    private Button button;

    void Start()
    {
        button = GetComponent<Button>();

        button.onClick.AddListener(ChangeAI);

        ABMOnOff.DifficultySet = PlayerPrefs.GetFloat("ABMOnOff");
    }

    void Update()
    {
        PlayerPrefs.SetFloat("ABMOnOff", Mathf.RoundToInt(ABMOnOff.DifficultySet));
    }

    void ChangeAI()
    {
        // The button's role comes from its GameObject name. Any other name makes a click do
        // nothing.
        if (name == "OffButton")
        {
            ABMOnOff.DifficultySet--;
        }
        else if (name == "OnButton")
        {
            ABMOnOff.DifficultySet++;
        }
    }
}
