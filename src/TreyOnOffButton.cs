/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreyOnOffButton : MonoBehaviour {

	Button button;
	public TreyOnOffScript TreyOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 TreyOnOff.DifficultySet = PlayerPrefs.GetFloat("TreyOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("TreyOnOff", Mathf.RoundToInt(TreyOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			TreyOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			TreyOnOff.DifficultySet++;
		}
	}
}
