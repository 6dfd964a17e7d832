/*
 * Moves an NPC between hallway points and sends it after Playtime while the player jumps rope in
 * view. FixedUpdate retargets Playtime when a ray toward the player hits them during jump rope,
 * with no cloak and no scissors cooldown. When that does not apply, a stopped agent wanders or
 * goes to the party spot. Touching the object named Playtime ends the jump rope, calls Disappoint
 * and starts a 15-second cooldown.
 */
using UnityEngine;
using UnityEngine.AI;

public class SnippyScissorsonScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
    {
		NavAgent = GetComponent<NavMeshAgent>();
		Wander();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (coolDown > 0f & TheTest.Spotted == false)
		{
			coolDown -= 1f * Time.deltaTime;
		}

		if (scissorsCool > 0f)
		{
			scissorsCool -= 1f * Time.deltaTime;
		}

		// Speed is set every frame, 13 during the flood and 18 otherwise.
		if (FloodEvent.started == true)
        {
			NavAgent.speed = 13f;
		}
        else if (FloodEvent.started == false)
        {
			NavAgent.speed = 18f;
		}

		if (TheTest.Spotted == true & TheTest.Activated == true)
		{
			NavAgent.isStopped = true;
		}
		else
		{
			NavAgent.isStopped = false;
		}
	}

	void FixedUpdate()
	{
		Vector3 direction = player.position - transform.position;
		// The ray is aimed at the player, but the destination set afterwards is playtimeTransform.
		if (Physics.Raycast(transform.position + Vector3.up * 2f, direction, out RaycastHit hit3, Mathf.Infinity, 3, QueryTriggerInteraction.Ignore))
		{
			if (hit3.transform.tag == "Player" & playerScript.jumpRope == true & scissorsCool <= 0f & playerScript.InvisCloakOn == false)
			{
				TargetPlaytime();
			}
		}
		if (NavAgent.velocity.magnitude <= 1f & coolDown <= 0f)
		{
			if (PartyEvent.started == true)
            {
				SnippyScissorsonGoParty();
			}
            else
            {
				Wander();
			}
		}
	}


	void Wander()
	{
		AILocation.GetNewTargetHallway();
		NavAgent.SetDestination(AITransform.position);
		coolDown = 1f;
	}

	void TargetPlaytime()
	{
		NavAgent.SetDestination(playtimeTransform.position);
		coolDown = 0.2f;
	}

	private void OnTriggerEnter(Collider collision)
	{
		if (collision.name == "Playtime")
		{
			if (playerScript.jumpRope == true & scissorsCool <= 0f)
			{
				playerScript.DeactivateJumpRope();
				playtimeScript.Disappoint();
				// Blocks both chasing and cutting for 15 seconds, counted down in Update.
				scissorsCool = 15f;
			}
		}
	}

	public void SnippyScissorsonGoParty()
    {
		NavAgent.SetDestination(SnippyScissorsonPartyStandPlace.position);
		coolDown = 1f;
	}

	public Transform playtimeTransform;

	public Transform player;
	public PlayerScript playerScript;

	public PlaytimeScript playtimeScript;

	NavMeshAgent NavAgent;

	public Transform AITransform;
	public AILocationSelectorScript AILocation;

	public Transform SnippyScissorsonPartyStandPlace;
	public float coolDown;
	public float scissorsCool;

	public FloodEvent FloodEvent;
	public PartyEvent PartyEvent;
	public TheTestScript TheTest;
}
