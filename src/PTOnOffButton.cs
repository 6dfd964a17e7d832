/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PTOnOffButton : MonoBehaviour {

	Button button;
	public PTOnOffScript PTOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 PTOnOff.DifficultySet = PlayerPrefs.GetFloat("PTOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("PTOnOff", Mathf.RoundToInt(PTOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			PTOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			PTOnOff.DifficultySet++;
		}
	}
}
