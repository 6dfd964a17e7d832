/*
 * Runs an enemy whose Spotted and Activated flags other NPC scripts read to halt their agents.
 * Start and Reset place it on a hallway point the player cannot see within 30 units. FixedUpdate
 * sets Spotted while a ray reaches the player, except while blinded or during the fog event. The
 * first sighting plays a sound and starts a 5-second timer, after which Update sets Activated.
 * Touching the player blinds them for 120 seconds with a black sky and fog, after which Reset
 * restores the scene and relocates the enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TheTestScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		audioDevice = GetComponent<AudioSource>();
		Activated = false;
		Blinded = false;
		Triggered = false;

		Head.SetTrigger("HeadIdle");
		Activate();
	}

	// Update is called once per frame
	void Update()
	{
		if (ActivateTimer > 0f & Triggered == true & Activated == false)
		{
			ActivateTimer -= 1f * Time.deltaTime;
		}
		if (ActivateTimer <= 0f & Triggered == true & Activated == false)
		{
			Activated = true;
		}

		if (BlindTimer > 0f & Blinded == true)
		{
			BlindTimer -= 1f * Time.deltaTime;
		}
		if (BlindTimer <= 0f & Blinded == true)
		{
			Reset();

			Head.SetTrigger("HeadIdle");
			Blinded = false;
		}

		if (Blinded == true)
        {
			Loop.SetActive(false);
        }
	}

    void FixedUpdate()
    {
		if(Blinded == true)
		{
			Body.SetActive(false);
		}
        else if(Blinded == false)
        {
			Body.SetActive(true);
		}

		Vector3 direction = player.position - transform.position;
		// Precedence reads this as raycast && (tag & not blinded & no fog), so hit3 is read only
		// after a hit.
		if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out RaycastHit hit3, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit3.transform.tag == "Player" & Blinded == false & fogEvent.started == false)
		{
			if (Triggered == false & Spotted == false)
			{
				audioDevice.PlayOneShot(aud_Activate);
				Head.SetTrigger("HeadFloat");
				Triggered = true;
				ActivateTimer = 5f;
			}
			else if (Triggered == true & Spotted == false)
			{
				// Spotted stays true while the ray keeps hitting, so this plays once for each new
				// sighting after the first.
				audioDevice.PlayOneShot(aud_Spotted);
			}
			Spotted = true;
			Loop.SetActive(true);
		}
		else
		{
			Spotted = false;
			Loop.SetActive(false);
		}
	}

	void LateUpdate()
	{
		// Visible is true when the renderer is on screen at any nonzero distance, or whenever the
		// player's cloak is on. Either case keeps the teleport below from firing.
		if (((transform.position - player.position).magnitude > 0f & TheTestRenderer.isVisible == true) || playerScript.InvisCloakOn == true)
		{
			Visible = true;
		}
		else
		{
			Visible = false;
		}

		if(Spotted == true & Visible == false & Activated == true)
        {
			// Places it 2 units under the player every late update, so it follows the player until
			// it is in view.
			transform.position = player.position - new Vector3(0, 2f, 0);
        }
	}

	private void Activate()
    {
		wanderer.GetNewTargetHallway();
		transform.position = wanderTarget.position + new Vector3(0f, 2f, 0);
		Vector3 direction = player.position - transform.position;

		// Redraws while a ray from the new point reaches the player within 30 units. direction
		// must be recomputed each time because the position has changed.
		while (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out RaycastHit hit3, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit3.transform.tag == "Player" & (transform.position - player.position).magnitude <= 30f)
		{
			wanderer.GetNewTargetHallway();
			transform.position = wanderTarget.position + new Vector3(0f, 2f, 0);
			direction = player.position - transform.position;
		}
	}

	[HideInInspector]
	public Color fogColor = Color.black;
	private Color NormfogColor = Color.white;

	void OnTriggerStay(Collider other)
    {
		// OnTriggerStay fires every physics step, and the Blinded check makes blindness start only
		// once per contact.
		if (other.tag == "Player" & Blinded == false)
		{
			ActivateBlind();

			Head.SetTrigger("HeadIdle");
		}
	}

	private void ActivateBlind()
    {
		Blinded = true;
		BlindTimer = 120f;
		BlindLoopSound.Play();
		StartCoroutine(BlindCome());
	}

	IEnumerator BlindCome()
    {
		RenderSettings.skybox = blackSky;
		RenderSettings.fogColor = fogColor;
		RenderSettings.fog = true;
		RenderSettings.fogDensity = 0.08f;
		yield break;
	}

	IEnumerator BlindAway()
    {
		// While the fog event runs, fog stays on at density 0.05 with a white color instead of
		// being turned off.
		if(fogEvent.started == true)
        {
			RenderSettings.skybox = NormSky;
			RenderSettings.fogColor = NormfogColor;
			RenderSettings.fogDensity = 0.05f;
		}
        else if(fogEvent.started == false)
        {
			RenderSettings.skybox = NormSky;
			RenderSettings.fogDensity = 0f;
			RenderSettings.fog = false;
		}
		yield break;
	}

	void Reset()
    {
		// BlindAway has no yield before its yield break, so it finishes inside this call.
		StartCoroutine(BlindAway());

		Activated = false;
		Blinded = false;
		Triggered = false;
		BlindLoopSound.Stop();
		// Moves it to a new hidden hallway point after each blindness cycle.
		Activate();
	}


	public float ActivateTimer;
	public bool Triggered;
	public bool Activated;

	public float BlindTimer;
	public bool Blinded;

	public bool Spotted;
	public bool Visible;


	public PlayerScript playerScript;

	public Material NormSky;
	public Material blackSky;

	public GameObject Loop;
	public GameObject Body;

	public Animator Head;

	public FogEvent fogEvent;
	public Renderer TheTestRenderer;

	public Transform wanderTarget;
	public Transform player;
	public AILocationSelectorScript wanderer;

	public TheTestBlindLoop BlindLoopSound;

	AudioSource audioDevice;

	public AudioClip aud_Activate;
	public AudioClip aud_Spotted;

}
