/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrizeOnOffButton : MonoBehaviour {

	Button button;
	public PrizeOnOffScript PrizeOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 // A missing key reads as 0.
		 PrizeOnOff.DifficultySet = PlayerPrefs.GetFloat("PrizeOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("PrizeOnOff", Mathf.RoundToInt(PrizeOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			PrizeOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			PrizeOnOff.DifficultySet++;
		}
	}
}
