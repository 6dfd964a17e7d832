/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZachOnOffButton : MonoBehaviour {

	Button button;
	public ZachOnOffScript ZachOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 ZachOnOff.DifficultySet = PlayerPrefs.GetFloat("ZachOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("ZachOnOff", Mathf.RoundToInt(ZachOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			ZachOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			ZachOnOff.DifficultySet++;
		}
	}
}
