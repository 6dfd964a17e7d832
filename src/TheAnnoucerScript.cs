/*
 * Every 295 to 305 seconds, plays one of the two audAnnouce clips. Integer Range(0, 2) returns 0
 * or 1, and the timer is redrawn at each announcement.
 */
using UnityEngine;

public class TheAnnoucerScript : MonoBehaviour
{
	void Start()
	{
		announceTimer = UnityEngine.Random.Range(295f, 305f);
		Audio = GetComponent<AudioSource>(); ;
	}


	void Update()
	{
		if (announceTimer > 0f)
		{
			announceTimer -= 1f * Time.deltaTime;
		}

		if (announceTimer <= 0f)
		{
			announceTimer = UnityEngine.Random.Range(295f, 305f);

			var RandomAudio = UnityEngine.Random.Range(0, 2);
			Audio.PlayOneShot(audAnnouce[RandomAudio]);
		}
	}

	private AudioSource Audio;
	public float announceTimer;

	public AudioClip[] audAnnouce = new AudioClip[2];
}
