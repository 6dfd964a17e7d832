/*
 * Hooks a Button's click to StartGame, which acts by the GameObject's name. MinigamesButton opens
 * the minigames screen and stops both menu audio sources, AppleControlMinigame loads the scene of
 * that name, and any other name does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MinigamesButtonScript : MonoBehaviour
{
    private Button button;
    public GameObject MinigamesScreen;
    public AudioSource BAL_Mainmenu;
    public AudioSource mus_Intro;
    // Start is called before the first frame update
    void Start()
    {
        //Button
        button = GetComponent<Button>();
        button.onClick.AddListener(StartGame);
    }

    void StartGame()
    {
        if(transform.name == "MinigamesButton"){
            MinigamesScreen.SetActive(true);
            BAL_Mainmenu.Stop();
            mus_Intro.Stop();
        }
        else if(transform.name == "AppleControlMinigame"){
            SceneManager.LoadScene("AppleControlMinigame");
        }
    }
}
