/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TMUSOnOffButton : MonoBehaviour {

	Button button;
	public TMUSOnOffScript TMUSOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 TMUSOnOff.DifficultySet = PlayerPrefs.GetFloat("TMUSOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("TMUSOnOff", Mathf.RoundToInt(TMUSOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			TMUSOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			TMUSOnOff.DifficultySet++;
		}
	}
}
