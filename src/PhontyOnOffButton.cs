/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhontyOnOffButton : MonoBehaviour {

	Button button;
	public PhontyOnOffScript PhontyOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 // A missing key reads as 0.
		 PhontyOnOff.DifficultySet = PlayerPrefs.GetFloat("PhontyOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("PhontyOnOff", Mathf.RoundToInt(PhontyOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			PhontyOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			PhontyOnOff.DifficultySet++;
		}
	}
}
