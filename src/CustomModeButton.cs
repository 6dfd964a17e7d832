/*
 * Opens the custom mode screen and stops both menu music sources when this Button is clicked, but
 * only if its GameObject is named "CustomButton".
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomModeButton : MonoBehaviour
{
    private Button button;

    public GameObject CustomModeScreen;
    public AudioSource BAL_Mainmenu;
    public AudioSource mus_Intro;

    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(StartGame);
    }

    void StartGame()
    {
        if (this.name == "CustomButton")
        {
            CustomModeScreen.SetActive(true);
            BAL_Mainmenu.Stop();
            mus_Intro.Stop();
        }
    }
}
