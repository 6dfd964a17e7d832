/*
 * Holds a toggle saved in PlayerPrefs, clamps it to 0..1 every frame and shows it as a red Off or
 * green On label.
 */
using UnityEngine;
using UnityEngine.UI;

public class TheTestOnOffScript : MonoBehaviour
{
	public Text DifficultyText;
	public float DifficultySet;
	
	// Start is called before the first frame update
    void Start()
    {
		DifficultySet = PlayerPrefs.GetFloat("TheTestOnOff");
    }

    // Update is called once per frame
    void Update()
    {
		// Saving comes before clamping, so after a press to 2 the stored value is 2 for one frame
		// and then 1.
		PlayerPrefs.SetFloat("TheTestOnOff", Mathf.RoundToInt(DifficultySet));

		if (DifficultySet <= 0)
		{
			DifficultySet = (0);
		}

		if (DifficultySet >= 1)
		{
			DifficultySet = (1);
		}
		DifficultyCheck();
    }

    public void DifficultyCheck()
     {
		if (DifficultySet == 0)
		{
			DifficultyText.text = ("Off");
            DifficultyText.color = (Color.red);
        }

		else if (DifficultySet == 1)
		{
			DifficultyText.text = ("On");
            DifficultyText.color = (Color.green);
        }

     }
}
