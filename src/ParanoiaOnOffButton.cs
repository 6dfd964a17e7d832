/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame, under the same key.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParanoiaOnOffButton : MonoBehaviour {

	Button button;
	public ParanoiaOnOffScript ParanoiaOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 ParanoiaOnOff.DifficultySet = PlayerPrefs.GetFloat("ParanoiaOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("ParanoiaOnOff", Mathf.RoundToInt(ParanoiaOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			ParanoiaOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			ParanoiaOnOff.DifficultySet++;
		}
	}
}
