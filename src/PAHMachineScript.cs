/*
 * On a left click while unpaused, checks that the camera ray's first hit is named PAHMachine and
 * that the player is within 10 units, then passes 18 or 19 to the game controller's CollectItem.
 */
using UnityEngine;

public class PAHMachineScript : MonoBehaviour
{
    Transform player;

    void Start()
    {
        player = GameObject.Find("Player").transform;
    }

    void Update()
    {
        RaycastHit check;
        if (Input.GetMouseButtonDown(0) && Time.timeScale != 0f && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out check) && check.transform.name == "PAHMachine" & Vector3.Distance(player.position, transform.position) <= 10f)
        {
            // Rounding a float between 18 and 19 gives 18 or 19.
            int cost = Mathf.RoundToInt(Random.Range(18f, 19f));
            FindObjectOfType<GameControllerScript>().CollectItem(cost);
        }
    }
}
