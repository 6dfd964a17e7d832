/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame, under the same key.
 */
using UnityEngine;
using UnityEngine.UI;

public class TheTestOnOffButton : MonoBehaviour {

	Button button;
	public TheTestOnOffScript TheTestOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 TheTestOnOff.DifficultySet = PlayerPrefs.GetFloat("TheTestOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("TheTestOnOff", Mathf.RoundToInt(TheTestOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			TheTestOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			TheTestOnOff.DifficultySet++;
		}
	}
}
