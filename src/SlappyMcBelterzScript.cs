/*
 * Drives a roaming NPC that wanders hallways, chases a player it can see, and gives the player a
 * timed speed boost on contact. Wander and TargetPlayer set the nav destination and a coolDown.
 * FixedUpdate chases while a ray reaches the player within 85 units and no boost is running. Once
 * coolDown has run out, it picks a new wander or party spot after losing sight or when the agent
 * has nearly stopped. Update counts the timers down, sets speed, and halts the agent while TheTest
 * is both spotted and activated.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class SlappyMcBelterzScript : MonoBehaviour
{
	// Use this for initialization

	void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		audioDevice = GetComponent<AudioSource>();
		Wander();
	}


	// Update is called once per frame


	void Update()
	{
		// coolDown is frozen while TheTest.Spotted is true, so retargeting waits as well.
		if (coolDown > 0f & TheTest.Spotted == false)
		{
			coolDown -= 1f * Time.deltaTime;
		}

		if (speedCool > 0f & SpeedGiven == true)
		{
			speedCool -= Time.deltaTime;
		}
		if (speedCool <= 0f & SpeedGiven == true)
		{
			SpeedGiven = false;
			SlappySprite.sprite = Idle;
		}

		// Flood lowers roaming speed from 25 to 19. This runs every frame, after any speed set by
		// Wander, and leaves the chase speed set by TargetPlayer.
		if (FloodEvent.started == true & playerSpotted == false)
		{
			agent.speed = 19f;
		}
		else if (playerSpotted == false)
		{
			agent.speed = 25f;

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
		Vector3 direction = player.position - transform.position;
		// Precedence reads this as raycast && (tag & distance & boost checks), so hit3 is read
		// only after a hit. The boost is checked both here and on PlayerScript.
		if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out RaycastHit hit3, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore) && hit3.transform.tag == "Player" & (transform.position - player.position).magnitude <= 85f & SpeedGiven == false & ps.SlappySpeedGiven == false)
		{
			TargetPlayer();

			playerSeen = true;
		}
		else if (playerSeen == true & coolDown <= 0f)
		{
			playerSeen = false;
			if (PartyEvent.started == true)
			{
				SlappyMcBelterzGoParty();
			}
			else
			{
				Wander();
			}
		}

		// A speed of 1 or less counts as arrived or stuck. coolDown, set to 1 by Wander or 0.2 by
		// TargetPlayer, keeps this from choosing a new target every step.
		if (agent.velocity.magnitude <= 1f & coolDown <= 0f)
		{
			if (PartyEvent.started == true)
			{
				SlappyMcBelterzGoParty();
			}
			else
			{
				Wander();
			}
		}
	}


	void Wander()
	{
		wanderer.GetNewTargetHallway();
		agent.SetDestination(wanderTarget.position);
		playerSpotted = false;
		if (FloodEvent.started == true)
		{
			agent.speed = 19f;
		}
		else
		{
			agent.speed = 25f;

		}
		coolDown = 1f;
	}

	void TargetPlayer()
	{
		agent.SetDestination(player.position);
		// The short 0.2 second coolDown lets FixedUpdate give up the chase soon after sight is
		// lost.
		coolDown = 0.2f;
		if (FloodEvent.started == true)
		{
			agent.speed = 25f;
		}
		else
		{
			agent.speed = 30f;
		}
		if (playerSpotted == false)
		{
			playerSpotted = true;
		}
	}



	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" & SpeedGiven == false)
		{
			SpeedGiven = true;
			// The boost lasts 25 seconds. When it ends, Update clears SpeedGiven and restores the
			// Idle sprite.
			speedCool = 25f;
			ps.SlappySpeed();
			// Rounding Range(0, 1) gives 0 or 1, an index into the two-clip audSpeed array. For
			// example, 0.4 rounds to 0 and 0.7 to 1.
			var RandomSound = Mathf.RoundToInt(UnityEngine.Random.Range(0f, 1f));
			
			audioDevice.PlayOneShot(audSpeed[RandomSound]);
		}
	}

	public void SlappyMcBelterzGoParty()
    {
		agent.SetDestination(SlappyStandPlace.position);
		coolDown = 1f;
	}

	public AILocationSelectorScript wanderer;
	public Transform wanderTarget;

	float coolDown;

	NavMeshAgent agent;

	public AudioSource audioDevice;
	public AudioClip audSplash;

	public FloodEvent FloodEvent;
	public PartyEvent PartyEvent;

	public Transform SlappyStandPlace;

	public TheTestScript TheTest;

	private bool SpeedGiven;

	public float speedCool;

	public Transform player;
	public PlayerScript ps;

	public bool playerSpotted;
	public bool playerSeen;

	public SpriteRenderer SlappySprite;
	public Sprite Idle;
	public Sprite Juice;

	public AudioClip[] audSpeed = new AudioClip[2];

}
