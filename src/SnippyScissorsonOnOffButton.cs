/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame, under the same key.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnippyScissorsonOnOffButton : MonoBehaviour {

	Button button;
	public SnippyScissorsonOnOffScript SnippyScissorsonOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 // A missing key reads as 0.
		 SnippyScissorsonOnOff.DifficultySet = PlayerPrefs.GetFloat("SnippyScissorsonOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("SnippyScissorsonOnOff", Mathf.RoundToInt(SnippyScissorsonOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			SnippyScissorsonOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			SnippyScissorsonOnOff.DifficultySet++;
		}
	}
}
