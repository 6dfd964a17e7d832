/*
 * Moves an enemy in short bursts. Update counts timeToMove down, and Move then lets the agent run
 * for 0.9 seconds before it stops again. Bursts come 2 seconds apart with up to 6 notebooks and
 * 1.5 seconds apart after that. Start warps it to a hallway point at least 50 units from the
 * player. FixedUpdate retargets the player whenever the ray reaches them without the cloak, and
 * Hear redirects it to sounds of equal or higher priority. AttachDemonicDestablizer delays the
 * next burst by 30 to 34 seconds and starts glitch effects after 5 of them; Move clears these
 * effects.
 */
using UnityEngine;
using UnityEngine.AI;

public class TEXEScript : MonoBehaviour
{
	void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		Wander();
		Spawnpoint();
		TEXEAudio.PlayOneShot(audComing);
	}


	void Update()
	{
		// The countdown pauses only while TheTest is both spotted and activated.
		if (timeToMove > 0f & (TheTest.Spotted == false || TheTest.Activated == false))
		{
			timeToMove -= 1f * Time.deltaTime;
		}
		if (timeToMove <= 0f & (TheTest.Spotted == false || TheTest.Activated == false))
		{
			Move();
		}

		if (coolDown > 0f & TheTest.Spotted == false)
		{
			coolDown -= 1f * Time.deltaTime;
		}

		if (moveTiming > 0f)
		{
			agent.isStopped = false;
			moveTiming -= 1f * Time.deltaTime;
		}
		else if (moveTiming <= 0f)
		{
			agent.isStopped = true;
		}

		if (antiHearingTime > 0f)
		{
			antiHearingTime -= 1f * Time.deltaTime;
		}
		else if (antiHearingTime <= 0f)
		{
			antiHearing = false;
		}

		if (BeforeGlitchTimer > 0f & DemonicDestablizerAttached == true)
        {
			BeforeGlitchTimer -= 1f * Time.deltaTime;
        }
		// Runs every frame once the 5-second delay ends. The isPlaying check keeps the loop from
		// restarting.
		if (BeforeGlitchTimer <= 0f & DemonicDestablizerAttached == true)
        {
			StartedGlitching = true;
			TEXEAnimator.SetBool("GlitchingCorruption", true);
			if (TEXEAudio2.isPlaying == false)
            {
				TEXEAudio2.clip = audDemonicLoop;
				TEXEAudio2.Play();
				TEXEAudio2.loop = true;
			}
		}

		// Has the final say for the frame. Precedence makes this (spotted & activated) || between
		// bursts, and it overrides the moveTiming branch above.
		if (TheTest.Spotted == true & TheTest.Activated == true || moveTiming <= 0f)
		{
			agent.isStopped = true;
		}
		else
		{
			agent.isStopped = false;
		}
	}

	void FixedUpdate()
	{
		Vector3 direction = player.position - transform.position;
		if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out RaycastHit hit3, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit3.transform.tag == "Player" & ps.InvisCloakOn == false)
		{
			seesPlayer = true;
			TargetPlayer();
			if (TEXEAudio.isPlaying == false & FoundPlayed == false)
			{
				TEXEAudio.PlayOneShot(FoundYou);
				FoundPlayed = true;
			}
		}
		else
		{
			seesPlayer = false;
			FoundPlayed = false;
		}
	}

	void Wander()
	{
		wanderer.GetNewTarget();
		agent.SetDestination(wanderTarget.position);
		coolDown = 1f;
		currentPriority = 0f;

		// The draws are independent: about 20 in 45 wanders play audIdle1. The second draw, about
		// 1 in 45, happens only when the first misses.
		if (UnityEngine.Random.Range(0f, 45f) <= 20f)
        {
			TEXEAudio.PlayOneShot(audIdle1);
		}
        else if (UnityEngine.Random.Range(0f, 45f) <= 1f)
        {
			TEXEAudio.PlayOneShot(audIdle2);
		}
	}

	public void TargetPlayer()
	{
		agent.SetDestination(player.position);
		coolDown = 1f;
		currentPriority = 0f;
	}

	private void Spawnpoint()
	{
		wanderer.GetNewTargetHallway();
		agent.Warp(wanderTarget.position);
		// Keeps redrawing hallway points until one lies 50 units or more from the player.
		while ((transform.position - player.position).magnitude < 50f)
		{
			wanderer.GetNewTargetHallway();
			agent.Warp(wanderTarget.position);
		}
	}

	void Move()
	{
		// coolDown must have passed below zero, not just reached it, for an unchanged position
		// since the last burst to trigger a new wander.
		if (transform.position == previous & coolDown < 0f)
		{
			Wander();
		}
		// For example, with 7 notebooks the next burst comes after 1.5 seconds instead of 2.
		if (gc.notebooks <= 6)
		{
			timeToMove = 2f;
		}
		else if (gc.notebooks > 6)
		{
			timeToMove = 1.5f;
		}
		moveTiming = 0.9f;
		if (FloodEvent.started == true)
		{
			agent.speed = 12f;
		}
		else if (FloodEvent.started == false)
		{
			agent.speed = 20f;

		}
		// Each burst detaches the destabilizer and clears the glitch animation and loop started in
		// Update.
		DemonicDestablizerAttached = false;
		StartedGlitching = false;
		TEXEAnimator.SetBool("GlitchingCorruption", false);

		previous = transform.position;
		TEXEAudio.PlayOneShot(Footsteps);

		TEXEAnimator.SetTrigger("Glitch");
		TEXEAudio2.Stop();
	}

	public void Hear(Vector3 soundLocation, float priority)
	{
		// Precedence reads this as (not anti-hearing & no destabilizer) && priority check. Wander
		// and TargetPlayer reset currentPriority to 0, so after them any sound is accepted.
		if (antiHearing == false & DemonicDestablizerAttached == false && priority >= currentPriority)
		{
			agent.SetDestination(soundLocation);
			currentPriority = priority;

			TEXEHeadAnim.SetTrigger("Notice");
		}
		else
		{
			TEXEHeadAnim.SetTrigger("Confused");
		}
	}

	public void ActivateAntiHearing(float t)
	{
		Wander();
		antiHearing = true;
		antiHearingTime = t;
	}

	public void AttachDemonicDestablizer()
	{
		TEXEAnimator.SetTrigger("DemonicThingOn");
		timeToMove = UnityEngine.Random.Range(30, 35);
		DemonicDestablizerAttached = true;
		// Speed 0 holds it in place until the next Move sets 12 or 20 again.
		agent.speed = 0f;
		StartedGlitching = false;
		BeforeGlitchTimer = 5f;
		TEXEAudio.PlayOneShot(audDemonicDestablizerAttach);
	}

	NavMeshAgent agent;
	public AudioSource TEXEAudio;
	public AudioSource TEXEAudio2;
	public AudioClip Footsteps;
	public AudioClip audComing;
	public AudioClip FoundYou;
	public AudioClip audIdle1;
	public AudioClip audIdle2;

	public AudioClip audDemonicDestablizerAttach;
	public AudioClip audDemonicLoop;


	public Vector3 previous;

	public Animator TEXEAnimator;
	public Animator TEXEHeadAnim;

	float currentPriority;
	float antiHearingTime;
	bool antiHearing;

	float coolDown;

	public float timeToMove;
	public float moveTiming;

	public TheTestScript TheTest;
	public FloodEvent FloodEvent;

	public bool seesPlayer;

	public AILocationSelectorScript wanderer;
	public Transform wanderTarget;

	public Transform player;
	public PlayerScript ps;

	public GameControllerScript gc;

	bool FoundPlayed;


	public bool DemonicDestablizerAttached;
	private bool StartedGlitching;

	private float BeforeGlitchTimer;
}
