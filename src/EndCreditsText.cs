/*
 * Runs a five-page credits slideshow. Update advances page every 7 seconds until it reaches 5 and
 * then holds it there. FixedUpdate shows only the slide for the current page. The Pause button
 * loads MainMenu at any time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndCreditsText : MonoBehaviour
{
	private void Start()
	{
		this.page = 1f;
		this.switchBetweenPageTimer = 7f;
	}

	private void Update()
	{
		// page moves up from 1 in whole steps, so the exact float comparisons in FixedUpdate
		// always match; page 5 is reached after 28 seconds.
		if (this.switchBetweenPageTimer > 0f & this.page < 5f)
		{
			this.switchBetweenPageTimer -= 1f * Time.deltaTime;
		}
		if (this.switchBetweenPageTimer <= 0f & this.page < 5f)
		{
			this.page += 1f;
			this.switchBetweenPageTimer = 7f;
		}
	}

	private void FixedUpdate()
	{
		if (this.page == 1f)
		{
			this.Slideshow[0].SetActive(true);
			this.Slideshow[1].SetActive(false);
			this.Slideshow[2].SetActive(false);
			this.Slideshow[3].SetActive(false);
			this.Slideshow[4].SetActive(false);
			return;
		}
		if (this.page == 2f)
		{
			this.Slideshow[0].SetActive(false);
			this.Slideshow[1].SetActive(true);
			this.Slideshow[2].SetActive(false);
			this.Slideshow[3].SetActive(false);
			this.Slideshow[4].SetActive(false);
			return;
		}
		if (this.page == 3f)
		{
			this.Slideshow[0].SetActive(false);
			this.Slideshow[1].SetActive(false);
			this.Slideshow[2].SetActive(true);
			this.Slideshow[3].SetActive(false);
			this.Slideshow[4].SetActive(false);
			return;
		}
		if (this.page == 4f)
		{
			this.Slideshow[0].SetActive(false);
			this.Slideshow[1].SetActive(false);
			this.Slideshow[2].SetActive(false);
			this.Slideshow[3].SetActive(true);
			this.Slideshow[4].SetActive(false);
			return;
		}
		if (this.page == 5f)
		{
			this.Slideshow[0].SetActive(false);
			this.Slideshow[1].SetActive(false);
			this.Slideshow[2].SetActive(false);
			this.Slideshow[3].SetActive(false);
			this.Slideshow[4].SetActive(true);
		}
	}

	/// <summary>
	/// Any page, including the last one, can be left this way.
	/// </summary>
	private void LateUpdate()
	{
		if (Input.GetButtonDown("Pause"))
		{
			SceneManager.LoadScene("MainMenu");
		}
	}

	public GameObject[] Slideshow = new GameObject[5];

	public float page;

	public float switchBetweenPageTimer;
}
