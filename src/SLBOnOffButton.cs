/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SLBOnOffButton : MonoBehaviour {

	Button button;
	public SLBOnOffScript SLBOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 SLBOnOff.DifficultySet = PlayerPrefs.GetFloat("SLBOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("SLBOnOff", Mathf.RoundToInt(SLBOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			SLBOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			SLBOnOff.DifficultySet++;
		}
	}
}
