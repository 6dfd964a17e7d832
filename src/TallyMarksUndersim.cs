/*
 * Controls an NPC that spawns at least 80 units from the player and then stays put. It starts
 * wandering only after its trigger sets timerReached0, or after AlertBaldi runs when the player
 * leaves early. From then on, a stopped agent picks a new target once coolDown is over. Update
 * plays one of two thank-you clips once timerReached0 is set, restores the normal sprite after
 * audio ends, and sets speed by flood state. AlertBaldi and GreetPlayer each act once, guarded by
 * their flags.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class TallyMarksUndersim : MonoBehaviour
{
	void Start()
	{
		agent = GetComponent<NavMeshAgent>(); ;
		audioDevice = GetComponent<AudioSource>();
		Spawnpoint();
	}


	void Update()
	{
		if (coolDown > 0f)
		{
			coolDown -= 1f * Time.deltaTime;
		}

		if (timerReached0 == true & deliveredLine == false)
        {
			// Rounding Range(0, 1) picks index 0 or 1 of the two-clip aud_Thanks array.
			var RandomAudio = Mathf.RoundToInt(UnityEngine.Random.Range(0f, 1f));
			audioDevice.PlayOneShot(aud_Thanks[RandomAudio]);
			deliveredLine = true;
		}

		// Any clip still playing on this source, not only aud_Notify, delays the sprite reset.
		if (alertedBaldi == true & audioDevice.isPlaying == false)
        {
			sprite.sprite = normal;
        }

		if (FloodEvent.started == false)
        {
			agent.speed = 15f;
        }
        else if (FloodEvent.started == true)
        {
			agent.speed = 8f;
        }

		if (TheTest.Spotted == true & TheTest.Activated == true)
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
        if (agent.velocity.magnitude <= 1f & coolDown <= 0f)
        {
            if (timerReached0 == true || alertedBaldi == true)
            {
                Wander();
            }
        }
	}

	void Wander()
	{
		wanderer.GetNewTarget();
		agent.SetDestination(wanderTarget.position);
		coolDown = 1f;
	}

	public void AlertBaldi()
    {
		if(alertedBaldi == false)
        {
			if (baldi.isActiveAndEnabled)
			{
				// Reports the player's current position with priority 15, and only while Baldi is
				// active and enabled.
				baldi.Hear(player.position, 15f);
			}
            audioDevice.PlayOneShot(aud_Notify);
			sprite.sprite = tattle;
			alertedBaldi = true;
        }
    }

	public void GreetPlayer()
    {
        if (greetedPlayer == false)
        {
			audioDevice.PlayOneShot(aud_Greet);
			greetedPlayer = true;
		}
    }

	public void Spawnpoint()
    {
		wanderer.TLMSpawnpoint();
		agent.Warp(wanderTarget.position);
		// Redraws until the point is 80 units or more from the player.
		while ((transform.position - player.position).magnitude < 80f)
		{
			wanderer.TLMSpawnpoint();
			agent.Warp(wanderTarget.position);
		}
    }


	public bool db;
	public Transform player;
	public Transform wanderTarget;
	public AILocationSelectorScript wanderer;

	public float coolDown;

	public BaldiScript baldi;

	NavMeshAgent agent;

	public bool timerReached0;
	public bool deliveredLine;

	public bool greetedPlayer;

	public bool alertedBaldi;

	public AudioClip[] aud_Thanks = new AudioClip[2];

	public AudioClip aud_Greet;
	public AudioClip aud_Notify;

	public SpriteRenderer sprite;

	public Sprite normal;
	public Sprite tattle;

	AudioSource audioDevice;

	public TheTestScript TheTest;
	public FloodEvent FloodEvent;
}
