/*
 * Changes the linked toggle script's value on each click and copies it into PlayerPrefs every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class WallaceGarmanOnOffButton : MonoBehaviour {

	Button button;
	public WallaceGarmanOnOffScript WallaceGarmanOnOff;

	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
		button.onClick.AddListener(ChangeAI);
		 // A missing key reads as 0.
		 WallaceGarmanOnOff.DifficultySet = PlayerPrefs.GetFloat("WallaceGarmanOnOff");
	}
	
	// Update is called once per frame
	void Update () {
		PlayerPrefs.SetFloat("WallaceGarmanOnOff", Mathf.RoundToInt(WallaceGarmanOnOff.DifficultySet));
	}



	void ChangeAI()
	{
		// With any other GameObject name, clicks do nothing. The toggle script clamps the result.
		if (name == "OffButton")
		{
			WallaceGarmanOnOff.DifficultySet--;
		}else if (name == "OnButton")
		{
			WallaceGarmanOnOff.DifficultySet++;
		}
	}
}
