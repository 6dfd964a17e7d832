using UnityEngine;

/// <summary>
/// Each call moves this object to a random point of one list. The characters then walk to this
/// object's transform.
/// </summary>
public class AILocationSelectorScript : MonoBehaviour
{
    public Transform[] newLocation;
    public Transform[] hallwayLocation;
    public Transform[] labyrinthLocation;
    public Transform[] TLMLocation;

    public void GetNewTarget()
    {
        transform.position = newLocation[Random.Range(0, newLocation.Length)].position;
    }

    public void GetNewTargetHallway()
    {
        transform.position = hallwayLocation[Random.Range(0, hallwayLocation.Length)].position;
    }

    public void GetNewTargetLabyrinth()
    {
        transform.position = labyrinthLocation[Random.Range(0, labyrinthLocation.Length)].position;
    }

    public void TLMSpawnpoint()
    {
        transform.position = TLMLocation[Random.Range(0, TLMLocation.Length)].position;
    }
}
