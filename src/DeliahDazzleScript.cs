/*
 * Drives a NavMesh character that wanders between points from AILocation, chases a player seen
 * carrying shiny items and, on contact, takes certain items away. Seeing Frank, Gotta Sweep or
 * Jasper in particular states scares it for five seconds, during which it stands still. Afterwards
 * it rushes a visible player and hands over a random item on contact. FixedUpdate raycasts and
 * sets the flags, Update applies timers, speed and stopping, and OnTriggerEnter settles contact.
 * Speeds are lower once FloodEvent has started.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class DeliahDazzleScript : MonoBehaviour
{
	private void Start()
	{
		this.agent = base.GetComponent<NavMeshAgent>();
		this.audioDevice = base.GetComponent<AudioSource>();
		this.Wander();
	}

	private void Update()
	{
		// coolDown only runs down while TheTest has not spotted her; a stalled agent waits for it
		// to reach zero before wandering again.
		if (this.coolDown > 0f & !this.TheTest.Spotted)
		{
			this.coolDown -= 1f * Time.deltaTime;
		}
		// Fear freezes the agent and forces the scared sprite on every frame until the timer ends.
		if (this.ScaredTimer > 0f & this.Scared)
		{
			this.ScaredTimer -= 1f * Time.deltaTime;
			this.agent.isStopped = true;
			this.spriteR.sprite = this.DelilahScared;
			this.NormalSprite.SetActive(false);
			this.OtherSprite.SetActive(true);
		}
		else if (!this.seesPlayer & this.ScaredTimer <= 0f & this.Scared)
		{
			this.Scared = false;
			this.Wander();
		}
		else if (this.seesPlayer & this.ScaredTimer <= 0f & this.Scared)
		{
			// Fear over with the player in sight: the agent re-aims at the player's current
			// position every frame until contact ends it.
			this.Scared = true;
			this.TargetPlayerScared();
		}
		// Base speeds apply only when not chasing, so the chase speed set by TargetPlayer is left
		// alone.
		if (this.FloodEvent.started & !this.PlayerSpotted)
		{
			this.agent.speed = 8f;
		}
		else if (!this.FloodEvent.started & !this.PlayerSpotted)
		{
			this.agent.speed = 13f;
		}
		if (this.WantsItem)
		{
			this.TargetPlayer();
		}
		// Runs last so this halt overrides any restart made above by TargetPlayer.
		if (this.TheTest.Spotted & this.TheTest.Activated || this.ScaredTimer > 0f)
		{
			this.agent.isStopped = true;
			return;
		}
		this.agent.isStopped = false;
	}

	private void FixedUpdate()
	{
		Vector3 direction = this.playerT.position - base.transform.position;
		RaycastHit raycastHit;
		// The ray starts 2 units up and also stops on trigger colliders. The clip plays only on
		// the first sighting, as WantsItem stays set until contact; Random.Range(0, 2) on ints
		// gives 0 or 1.
		if (Physics.Raycast(base.transform.position + Vector3.up * 2f, direction, out raycastHit, float.PositiveInfinity, 3, QueryTriggerInteraction.Collide) && raycastHit.transform.tag == "Player" & !this.ps.InvisCloakOn & !this.Scared && this.ps.hasShinyItems)
		{
			this.TargetPlayer();
			if (!this.WantsItem)
			{
				this.audioDevice.PlayOneShot(this.audWantItem[UnityEngine.Random.Range(0, 2)]);
				this.WantsItem = true;
			}
		}
		// Wander sets a one-second cooldown, so a stalled agent picks a new target about once a
		// second at most.
		if (this.agent.velocity.magnitude <= 1f & this.coolDown <= 0f)
		{
			this.Wander();
		}
		direction = this.FrankT.position - base.transform.position;
		// Each of the three scares needs a clear ray to the named object, no chase under way and
		// no current fear; the !Scared check keeps another sighting from restarting the five
		// seconds.
		if (Physics.Raycast(base.transform.position + Vector3.up * 2f, direction, out raycastHit, float.PositiveInfinity, 3) && raycastHit.transform.name == "Frank" & !this.WantsItem && this.FrankT.GetComponent<FrankScript>().frankGuilt <= 2f & this.FrankT.GetComponent<FrankScript>().ready & !this.Scared)
		{
			this.Scared = true;
			this.ScaredTimer = 5f;
			this.audioDevice.PlayOneShot(this.audScared[UnityEngine.Random.Range(0, 2)]);
		}
		direction = this.Sweep.position - base.transform.position;
		if (Physics.Raycast(base.transform.position + Vector3.up * 2f, direction, out raycastHit, float.PositiveInfinity, 3) && raycastHit.transform.name == "Gotta Sweep" & !this.WantsItem && this.Sweep.GetComponent<SweepScript>().BrokenTime >= 17.5f & this.Sweep.GetComponent<SweepScript>().Snapped & !this.Scared)
		{
			this.Scared = true;
			this.ScaredTimer = 5f;
			this.audioDevice.PlayOneShot(this.audScared[UnityEngine.Random.Range(0, 2)]);
		}
		direction = this.JasperT.position - base.transform.position;
		if (Physics.Raycast(base.transform.position + Vector3.up * 2f, direction, out raycastHit, float.PositiveInfinity, 3) && raycastHit.transform.name == "Jasper" & !this.WantsItem && this.JasperT.GetComponent<JasperScript>().BlindTimer >= 28f & this.JasperT.GetComponent<JasperScript>().PepperSprayed & !this.Scared)
		{
			this.Scared = true;
			this.ScaredTimer = 5f;
			this.audioDevice.PlayOneShot(this.audScared[UnityEngine.Random.Range(0, 2)]);
		}
		direction = this.playerT.position - base.transform.position;
		// After the fear ends, audYourHere plays once per sighting. Any failed check clears
		// seesPlayer, which Update reads to choose between rushing and wandering.
		if (Physics.Raycast(base.transform.position + Vector3.up * 2f, direction, out raycastHit, float.PositiveInfinity, 3, QueryTriggerInteraction.Collide) && raycastHit.transform.tag == "Player" & !this.ps.InvisCloakOn & this.Scared & this.ScaredTimer <= 0f)
		{
			if (!this.seesPlayer)
			{
				this.seesPlayer = true;
				this.audioDevice.PlayOneShot(this.audYourHere);
				return;
			}
		}
		else
		{
			this.seesPlayer = false;
		}
	}

	/// <summary>
	/// Clearing PlayerSpotted lets Update's base speeds resume. A scared agent is not restarted, so
	/// the fear freeze holds.
	/// </summary>
	private void Wander()
	{
		this.AILocation.GetNewTarget();
		this.agent.SetDestination(this.AILocation.transform.position);
		this.coolDown = 1f;
		this.PlayerSpotted = false;
		if (this.FloodEvent.started)
		{
			this.agent.speed = 8f;
		}
		else if (!this.FloodEvent.started)
		{
			this.agent.speed = 13f;
		}
		if (this.agent.isStopped & !this.Scared)
		{
			this.agent.isStopped = false;
		}
		this.NormalSprite.SetActive(true);
		this.OtherSprite.SetActive(false);
	}

	private void TargetPlayer()
	{
		this.agent.SetDestination(this.playerT.position);
		this.PlayerSpotted = true;
		if (this.FloodEvent.started)
		{
			this.agent.speed = 18f;
		}
		else if (!this.FloodEvent.started)
		{
			this.agent.speed = 26f;
		}
		if (this.agent.isStopped & !this.Scared)
		{
			this.agent.isStopped = false;
		}
		this.spriteR.sprite = this.DelilahWant;
		this.NormalSprite.SetActive(false);
		this.OtherSprite.SetActive(true);
	}

	/// <summary>
	/// Unlike TargetPlayer, restarts the agent even while Scared, since Update calls it only in
	/// that state.
	/// </summary>
	private void TargetPlayerScared()
	{
		this.agent.SetDestination(this.playerT.position);
		this.PlayerSpotted = true;
		if (this.FloodEvent.started)
		{
			this.agent.speed = 18f;
		}
		else if (!this.FloodEvent.started)
		{
			this.agent.speed = 26f;
		}
		if (this.agent.isStopped)
		{
			this.agent.isStopped = false;
		}
		this.spriteR.sprite = this.DelilahRush;
		this.NormalSprite.SetActive(false);
		this.OtherSprite.SetActive(true);
	}

	private void OnTriggerEnter(Collider other)
	{
		// If the player is not caught with items, the chase just ends with the refusal clip; in
		// the other case RemoveItems clears WantsItem.
		if (other.tag == "Player" & this.WantsItem)
		{
			if (this.ps.CaughtWithItems)
			{
				this.RemoveItems();
				this.audioDevice.PlayOneShot(this.audTakeit);
				return;
			}
			this.audioDevice.PlayOneShot(this.audTakeNone);
			this.WantsItem = false;
			return;
		}
		else
		{
			if (other.tag != "Player" || !this.Scared || this.ScaredTimer > 0f)
			{
				return;
			}
			// Rounding gives 1 below 1.5, 2 from 1.5 to 2.5 and 3 above, so 2 comes up about half
			// the time; for example 2.7 gives 3 and collects item 16.
			int gift = Mathf.RoundToInt(UnityEngine.Random.Range(1f, 3f));
			if (gift == 1)
			{
				this.gc.CollectItem(13);
			}
			else if (gift == 2)
			{
				this.gc.CollectItem(15);
			}
			else if (gift == 3)
			{
				this.gc.CollectItem(16);
			}
			this.audioDevice.PlayOneShot(this.audTakethis);
			this.Scared = false;
			this.Wander();
			this.seesPlayer = false;
			return;
		}
	}

	private void RemoveItems()
	{
		// Slots 0 to 4 are each checked, dropping items 3, 11 and 12 and keeping any other item.
		if (this.gc.item[0] == 3 || this.gc.item[0] == 11 || this.gc.item[0] == 12)
		{
			this.gc.LoseItem(0);
		}
		if (this.gc.item[1] == 3 || this.gc.item[1] == 11 || this.gc.item[1] == 12)
		{
			this.gc.LoseItem(1);
		}
		if (this.gc.item[2] == 3 || this.gc.item[2] == 11 || this.gc.item[2] == 12)
		{
			this.gc.LoseItem(2);
		}
		if (this.gc.item[3] == 3 || this.gc.item[3] == 11 || this.gc.item[3] == 12)
		{
			this.gc.LoseItem(3);
		}
		if (this.gc.item[4] == 3 || this.gc.item[4] == 11 || this.gc.item[4] == 12)
		{
			this.gc.LoseItem(4);
		}
		this.WantsItem = false;
	}

	public AudioClip[] audWantItem = new AudioClip[2];

	public AudioClip[] audScared = new AudioClip[2];

	private NavMeshAgent agent;

	private AudioSource audioDevice;

	public AudioClip audTakeNone;

	public AudioClip audTakeit;

	public AudioClip audTakethis;

	public AudioClip audYourHere;

	public AILocationSelectorScript AILocation;

	public GameControllerScript gc;

	public Transform playerT;

	public PlayerScript ps;

	public bool WantsItem;

	public SpriteRenderer spriteR;

	public Sprite DelilahWant;

	public Sprite DelilahScared;

	public Sprite DelilahRush;

	public GameObject NormalSprite;

	public GameObject OtherSprite;

	public bool Scared;

	public float ScaredTimer;

	public FloodEvent FloodEvent;

	public float coolDown;

	public bool PlayerSpotted;

	public Transform FrankT;

	public Transform Sweep;

	public Transform JasperT;

	private bool seesPlayer;

	public TheTestScript TheTest;
}
