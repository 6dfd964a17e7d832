using UnityEngine;
using UnityEngine.UI;

public class Gamemodeselectscript : MonoBehaviour
{
    Button button; //The button

    public GameObject LoadingScreen;
    public GameObject MainCanvas;

    public StartButton StartGame;

    // Start is called before the first frame update
    void Start()
    {
        // Resets the time scale in case it was left at 0 when returning to the menu.
        Time.timeScale = 1;
        button = GetComponent<Button>(); //Get the Button component

        button.onClick.AddListener(SelectedMode); //Make it so when clicked the mode is selected
    }

    void SelectedMode()

    {
        // The mode comes from this button's GameObject name. Any other name leaves the saved mode
        // unchanged but still starts loading.
        if (gameObject.name == "Main Mode")
        {
            PlayerPrefs.SetString("CurrentGamemode", "MainMode");
        }
        else if (gameObject.name == "Free Run")
        {
            PlayerPrefs.SetString("CurrentGamemode", "FreeRun");
        }
        MainCanvas.SetActive(false);
        LoadingScreen.SetActive(true);
        StartGame.Selected = true;
    }
}
