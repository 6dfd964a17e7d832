using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour
{
    // Set by the mode buttons once a mode is picked.
    public bool Selected;

    void Update()
    {
        if (Selected)
        {
            SceneManager.LoadScene("School");
        }
    }
}
