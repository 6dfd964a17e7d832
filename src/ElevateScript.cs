/*
 * Once finaleMode is on, counts down 0.1 seconds, then calls ElvOpen once to play the opening clip
 * and fire the ElvOpen trigger; OpenSoundPlayed keeps it from repeating. ElvClose plays only its
 * clip.
 */
using UnityEngine;

public class ElevateScript : MonoBehaviour
{
	private void Start()
	{
		this.audioDevice = base.GetComponent<AudioSource>();
		this.SoundTimer = 0.1f;
		this.OpenSoundPlayed = false;
	}

	private void Update()
	{
		if (this.SoundTimer > 0f & this.gc.finaleMode)
		{
			this.SoundTimer -= Time.deltaTime;
		}
		if (this.SoundTimer <= 0f & this.gc.finaleMode & !this.OpenSoundPlayed)
		{
			this.ElvOpen();
			this.OpenSoundPlayed = true;
		}
	}

	public void ElvOpen()
	{
		this.audioDevice.PlayOneShot(this.aud_ElvOpen);
		this.Elevate.SetTrigger("ElvOpen");
	}

	public void ElvClose()
	{
		this.audioDevice.PlayOneShot(this.aud_ElvClose);
	}

	public float SoundTimer;

	public bool OpenSoundPlayed;

	public GameControllerScript gc;

	public Animator Elevate;

	public AudioSource audioDevice;

	public AudioClip aud_ElvOpen;

	public AudioClip aud_ElvClose;
}
