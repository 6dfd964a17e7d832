/*
 * Starts a game from the custom mode menu: on click it hides the main and custom mode screens,
 * shows the loading screen and sets Selected on the referenced StartButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomModeStartButton : MonoBehaviour
{
    Button button;
    public GameObject LoadingScreen;
    public GameObject MainCanvas;
    public GameObject CustomModeScreen;

    public StartButton StartGame;

    void Start()
    {
        Time.timeScale = 1f;
        button = GetComponent<Button>();
        button.onClick.AddListener(SelectedMode);
    }

    void SelectedMode()
    {
        // The three PlayerPrefs strings are written only for this exact name, while the screen
        // switch below runs for any name.
        if (name == "CustomModeStartButton")
        {
            UnityEngine.PlayerPrefs.SetString("CurrentMode", "story");
            UnityEngine.PlayerPrefs.SetString("CurrentGamemode", "MainMode");
            UnityEngine.PlayerPrefs.SetString("CustomMode", "True");
        }
        MainCanvas.SetActive(false);
        CustomModeScreen.SetActive(false);
        LoadingScreen.SetActive(true);
        StartGame.Selected = true;
    }
}
