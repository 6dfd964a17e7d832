using UnityEngine;

public class ApplePickupScript : MonoBehaviour
{
    public GameControllerScript gc;
    public Transform player;
    public AppleController appleController;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                // Range is measured between the player and the clicked apple. It must be under 10
                // units.
                if (hit.transform.name == "Pickup_Apple" & Vector3.Distance(player.position, hit.transform.position) < 10f)
                {
                    // Deactivating the apple removes its collider from later raycasts, so each
                    // apple counts once.
                    hit.transform.gameObject.SetActive(false);
                    appleController.Apples ++;

                }

            }
        }
    }
}
