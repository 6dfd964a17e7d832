/*
 * Keeps the camera at a fixed offset from the player, turned 180 degrees while Look Behind is
 * held. Once the player script reports game over, the camera sits two units ahead of baldi and
 * five units up, facing back toward baldi at that height.
 */
using UnityEngine;

public class CameraAC : MonoBehaviour
{

    public GameObject player;

    public PlayerScriptAppleControl ps;

    public Transform baldi;

    public float initVelocity;

    public float velocity;

    public float gravity;

    private int lookBehind;

    private Vector3 offset;

    public float jumpHeight;

    private Vector3 jumpHeightV3;

    private void Start()
    {
        // The offset is captured once from the scene layout, so the camera keeps the same position
        // relative to the player as the player moves.
        offset = transform.position - player.transform.position;
    }

    void Update()
    {
        if (Input.GetButton("Look Behind")) lookBehind = 180;
        else lookBehind = 0;
    }

    void LateUpdate()
    {
        transform.position = player.transform.position + offset;

        if (ps.gameOver != true)
        {
            transform.position = player.transform.position + offset;

            transform.rotation = player.transform.rotation * Quaternion.Euler(0, lookBehind, 0);
        }
        else if (ps.gameOver == true)
        {
            transform.position = baldi.transform.position + baldi.transform.forward * 2 + new Vector3(0, 5, 0);

            transform.LookAt(new Vector3(baldi.position.x, baldi.position.y + 5, baldi.position.z));
        }
    }
}
