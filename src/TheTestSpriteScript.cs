/*
 * Each frame, picks one of 16 directional sprites. The index comes from the angle between the body
 * and the camera, plus the body's yaw, divided into 22.5-degree steps.
 */
using UnityEngine;

public class TheTestSpriteScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		sprite = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update()
	{
		angleF = Mathf.Atan2(cam.position.z - body.position.z, cam.position.x - body.position.x) * Mathf.Rad2Deg;

		if (angleF < 0)
		{
			angleF += 360;
		}
		debug = body.eulerAngles.y;
		angleF += (body.eulerAngles.y);

		// For example, an angle of 350 gives 350 / 22.5 ≈ 15.6, which rounds to 16, and the loop
		// wraps it to 0.
		angle = Mathf.RoundToInt(angleF / 22.5f);

		while (angle < 0 || angle >= 16)
			angle += (int)(-16 * Mathf.Sign(angle));

		sprite.sprite = sprites[angle];
	}

	public float debug;

	public Sprite[] sprites = new Sprite[16];
	public int angle;
	public float angleF;

	SpriteRenderer sprite;

	public Transform cam;
	public Transform body;
}
