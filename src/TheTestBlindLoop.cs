/*
 * Play starts a one-shot intro clip. One second later, Update switches the source to a looping
 * clip once nothing is playing. Stop clears played so the loop is not started again.
 */
using UnityEngine;

public class TheTestBlindLoop : MonoBehaviour
{
	void Start()
	{
		audioDevice = GetComponent<AudioSource>();
		played = false;
	}

	void Update()
	{
		if (played == true)
		{
			if(DelayTime > 0f)
            {
				DelayTime -= 1f * Time.deltaTime;
			}
			// Waiting on isPlaying lets the intro clip finish before the loop begins.
			if(DelayTime <= 0f & audioDevice.isPlaying == false)
            {
				audioDevice.clip = aud_BlindLoop;
				audioDevice.loop = true;
				audioDevice.Play();
			}
		}
	}

	public void Play()
	{
		DelayTime = 1f;
		played = true;
		audioDevice.PlayOneShot(aud_BlindStart);
	}

	public void Stop()
	{
		played = false;
		audioDevice.loop = false;
		audioDevice.Stop();
	}

	public bool played;
	public float DelayTime;

	AudioSource audioDevice;

	public AudioClip aud_BlindStart;
	public AudioClip aud_BlindLoop;
}
