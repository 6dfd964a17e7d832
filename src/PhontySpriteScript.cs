/*
 * Shows one of sixteen directional sprites, chosen from the camera's bearing around the body plus
 * the body's yaw, with each sprite covering a 22.5-degree sector.
 */
using UnityEngine;

public class PhontySpriteScript : MonoBehaviour
{
    public Sprite[] sprites = new Sprite[16];
    public float debug;
    public int angle;
    public float angleF;
    SpriteRenderer sprite;
    public Transform cam;
    public Transform body;
    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        angleF = Mathf.Atan2((cam.position.z - body.position.z), (cam.position.x - body.position.x)) * Mathf.Rad2Deg;
        if (angleF < 0)
            angleF += 360;
        debug = body.eulerAngles.y;
        angleF += body.eulerAngles.y;
        angle = Mathf.RoundToInt(angleF / 22.5f);
        while (angle < 0 || angle >= 16)
            angle += (int)(-16 * Mathf.Sign(angle));
        // The fold above keeps the index within 0 to 15, so the array needs sixteen entries.
        sprite.sprite = sprites[angle];
    }
}
