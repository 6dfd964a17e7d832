using UnityEngine;
using UnityEngine.SceneManagement;

public class AppleController : MonoBehaviour
{
    public int Apples;
    public int applesNeeded;
    public GCAppleController gc;
    // Start is called before the first frame update
    void Start()
    {
        Apples = 0;
        gc = gameObject.GetComponent<GCAppleController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Apples win the round only before the chaser is released. Once baldiActive is set, this
        // check fails.
        if (Apples == applesNeeded & gc.baldiActive == false)
        {
            SceneManager.LoadScene("MainMenu");

        }
    }
}
