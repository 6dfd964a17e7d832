using UnityEngine;
using UnityEngine.AI;

public class MrNastyGuyScript : MonoBehaviour
{
    public AILocationSelectorScript wanderer;
    public Transform wanderTarget;

    /// <summary>
    /// The calling event runs this right after activating him, before his Start, so the agent is
    /// looked up here.
    /// </summary>
    public void Spawnpoint()
    {
        wanderer.GetNewTargetHallway();
        GetComponent<NavMeshAgent>().Warp(wanderTarget.position);
    }
}
