/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TEXEOnOffButton : MonoBehaviour {

	Button button;
	public TEXEOnOffScript TEXEOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 TEXEOnOff.DifficultySet = PlayerPrefs.GetFloat("TEXEOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("TEXEOnOff", Mathf.RoundToInt(TEXEOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			TEXEOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			TEXEOnOff.DifficultySet++;
		}
	}
}
