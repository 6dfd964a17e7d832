/*
 * Shows a delayed two-line dialogue and then returns to the main menu. FixedUpdate waits one
 * second before enabling the music. It waits two more before showing the face and text box and
 * moving page off its starting value, 0 by default, to 1. Only after that does Update accept key
 * presses. LateUpdate rewrites the name, text and face from page every frame: pages 1 and 2 show
 * the two speakers, and 0 and 3 show blank text. A press on page 2 moves to page 3, hides the box
 * and starts a two-second timer, after which the MainMenu scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SecretEndingScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		CharacterFace.SetActive(false);
		TextBackground.SetActive(false);
		StartTimer = 1f;
		waitTimer = 2f;
		Started = false;
		WaitDone = false;
		ButtonPressable = false;
	}

	// Update is called once per frame
	void Update()
	{
		// Any key except Escape advances, but only after FixedUpdate has set ButtonPressable, so
		// early presses are ignored.
		if (Input.anyKeyDown & !Input.GetKey(KeyCode.Escape) & ButtonPressable == true)
		{
			if (page < 2f)
			{
				page++;
			}
			else if (page == 2f)
			{
				page++;
				Ending = true;

				CharacterFace.SetActive(false);
				TextBackground.SetActive(false);

				EndingTimer = 2f;
			}
		}
	}

	void FixedUpdate()
	{
		if (StartTimer > 0f & Started == false)
		{
			StartTimer -= 1f * Time.deltaTime;
		}
		if (StartTimer <= 0f & Started == false)
		{
			Started = true;
			Music.SetActive(true);
		}

		if (waitTimer > 0f & Started == true & WaitDone == false)
		{
			waitTimer -= 1f * Time.deltaTime;
		}
		if (waitTimer <= 0f & Started == true & WaitDone == false)
		{
			WaitDone = true;
		}

		// Runs once: ButtonPressable blocks it afterwards. Its page++ is what makes the first line
		// appear, taking page from 0 to 1.
		if (Started == true & WaitDone == true & ButtonPressable == false & Ending == false)
		{
			ButtonPressable = true;

			CharacterFace.SetActive(true);
			TextBackground.SetActive(true);

			page++;
		}
		else if (Started == true & WaitDone == true & ButtonPressable == true & Ending == true)
		{
			Music.SetActive(false);
		}



		if (EndingTimer > 0f & Ending == true)
		{
			EndingTimer -= 1f * Time.deltaTime;
		}
		// Ending stays true, so this check keeps passing on every fixed step after the timer
		// reaches zero.
		if (EndingTimer <= 0f & Ending == true)
		{
			SceneManager.LoadScene("MainMenu");
		}
	}

	void LateUpdate()
	{
		if (page == 0f)
		{
			ConversationText.text = string.Empty;
			NameText.text = string.Empty;
		}
		else if (page == 1f)
		{
			CurrentCharacterFace.sprite = AliceFace;
			NameText.text = "Alice";
			ConversationText.text = "Wow, we finally made to the Baldi's dimension! My GPS says that Viktor is far away, let's hope we can get there in time.";
		}
		else if (page == 2f)
		{
			CurrentCharacterFace.sprite = MarziaFace;
			NameText.text = "Marzia V";
			ConversationText.text = "Don't worry, we will, I can't wait till we get to punish Viktor, he'll regret leaving us in his School. He will..";
		}
		else if (page == 3f)
		{
			ConversationText.text = string.Empty;
			NameText.text = string.Empty;
		}
	}


	public float page;

	public float StartTimer;
	public float waitTimer;
	public float EndingTimer;
	public bool Started;
	public bool WaitDone;
	public bool ButtonPressable;
	public bool Ending;

	public GameObject Music;
	public GameObject TextBackground;
	public GameObject CharacterFace;

	public Text ConversationText;
	public Text NameText;
	public Image CurrentCharacterFace;

	public Sprite AliceFace;
	public Sprite MarziaFace;

	AudioSource audioDevice;
}
