/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame, under the same key.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlappyMcBelterzOnOffButton : MonoBehaviour {

	Button button;
	public SlappyMcBelterzOnOffScript SlappyMcBelterzOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 // A missing key reads as 0.
		 SlappyMcBelterzOnOff.DifficultySet = PlayerPrefs.GetFloat("SlappyMcBelterzOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("SlappyMcBelterzOnOff", Mathf.RoundToInt(SlappyMcBelterzOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			SlappyMcBelterzOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			SlappyMcBelterzOnOff.DifficultySet++;
		}
	}
}
