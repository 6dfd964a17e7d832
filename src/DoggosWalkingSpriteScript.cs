/*
 * Picks which of eight walking animations a billboard sprite plays, from where the camera stands
 * relative to the body's facing. Each frame it takes the camera's bearing around the body on the
 * XZ plane and adds the body's yaw. It splits the result into sixteen 22.5 degree sectors and maps
 * each pair of neighbouring sectors to one animator trigger. The chosen trigger is set and the
 * other seven are reset, so only one direction is pending at a time.
 */
using UnityEngine;

public class DoggosWalkingSpriteScript : MonoBehaviour
{
	private void Start()
	{
		this.sprite = base.GetComponent<SpriteRenderer>();
		this.Anim = base.GetComponent<Animator>();
	}

	private void Update()
	{
		// The camera's bearing on the XZ plane is brought into 0 to 360 before the body's yaw is
		// added.
		this.angleF = Mathf.Atan2(this.cam.position.z - this.body.position.z, this.cam.position.x - this.body.position.x) * Mathf.Rad2Deg;
		if (this.angleF < 0f)
		{
			this.angleF += 360f;
		}
		// Copies the yaw into debug for viewing; it plays no part in the result.
		this.debug = this.body.eulerAngles.y;
		this.angleF += this.body.eulerAngles.y;
		// Example: a bearing of 100 and a yaw of 30 give 130, and 130 / 22.5 = 5.78 rounds to
		// sector 6, which plays DoggosFrontAngle2.
		this.angle = Mathf.RoundToInt(this.angleF / 22.5f);
		// The sum can reach almost 720, so sectors up to 32 are possible. Each pass subtracts 16
		// until the value lies in 0 to 15; for example 31 becomes 15 and 16 becomes 0.
		while (this.angle < 0 || this.angle >= 16)
		{
			this.angle += (int)(-16f * Mathf.Sign(this.angle));
		}
		// Each pair of sectors covers 45 degrees; sectors 0 and 1 together span roughly -11.25 to
		// 33.75 degrees once wrapping is applied.
		if (this.angle == 0 || this.angle == 1)
		{
			this.Anim.SetTrigger("DoggosWalkingSideRight");
			this.Anim.ResetTrigger("DoggosFrontAngle1");
			this.Anim.ResetTrigger("DoggosWalkingFront");
			this.Anim.ResetTrigger("DoggosFrontAngle2");
			this.Anim.ResetTrigger("DoggosWalkingSideLeft");
			this.Anim.ResetTrigger("DoggosBackAngle1");
			this.Anim.ResetTrigger("DoggosBack");
			this.Anim.ResetTrigger("DoggosBackAngle2");
			return;
		}
		if (this.angle == 2 || this.angle == 3)
		{
			this.Anim.SetTrigger("DoggosFrontAngle1");
			this.Anim.ResetTrigger("DoggosWalkingSideRight");
			this.Anim.ResetTrigger("DoggosWalkingFront");
			this.Anim.ResetTrigger("DoggosFrontAngle2");
			this.Anim.ResetTrigger("DoggosWalkingSideLeft");
			this.Anim.ResetTrigger("DoggosBackAngle1");
			this.Anim.ResetTrigger("DoggosBack");
			this.Anim.ResetTrigger("DoggosBackAngle2");
			return;
		}
		if (this.angle == 4 || this.angle == 5)
		{
			this.Anim.SetTrigger("DoggosWalkingFront");
			this.Anim.ResetTrigger("DoggosWalkingSideRight");
			this.Anim.ResetTrigger("DoggosFrontAngle1");
			this.Anim.ResetTrigger("DoggosFrontAngle2");
			this.Anim.ResetTrigger("DoggosWalkingSideLeft");
			this.Anim.ResetTrigger("DoggosBackAngle1");
			this.Anim.ResetTrigger("DoggosBack");
			this.Anim.ResetTrigger("DoggosBackAngle2");
			return;
		}
		if (this.angle == 6 || this.angle == 7)
		{
			this.Anim.SetTrigger("DoggosFrontAngle2");
			this.Anim.ResetTrigger("DoggosWalkingSideRight");
			this.Anim.ResetTrigger("DoggosFrontAngle1");
			this.Anim.ResetTrigger("DoggosWalkingFront");
			this.Anim.ResetTrigger("DoggosWalkingSideLeft");
			this.Anim.ResetTrigger("DoggosBackAngle1");
			this.Anim.ResetTrigger("DoggosBack");
			this.Anim.ResetTrigger("DoggosBackAngle2");
			return;
		}
		if (this.angle == 8 || this.angle == 9)
		{
			this.Anim.SetTrigger("DoggosWalkingSideLeft");
			this.Anim.ResetTrigger("DoggosWalkingSideRight");
			this.Anim.ResetTrigger("DoggosFrontAngle1");
			this.Anim.ResetTrigger("DoggosWalkingFront");
			this.Anim.ResetTrigger("DoggosFrontAngle2");
			this.Anim.ResetTrigger("DoggosBackAngle1");
			this.Anim.ResetTrigger("DoggosBack");
			this.Anim.ResetTrigger("DoggosBackAngle2");
			return;
		}
		if (this.angle == 10 || this.angle == 11)
		{
			this.Anim.SetTrigger("DoggosBackAngle1");
			this.Anim.ResetTrigger("DoggosWalkingSideRight");
			this.Anim.ResetTrigger("DoggosFrontAngle1");
			this.Anim.ResetTrigger("DoggosWalkingFront");
			this.Anim.ResetTrigger("DoggosFrontAngle2");
			this.Anim.ResetTrigger("DoggosWalkingSideLeft");
			this.Anim.ResetTrigger("DoggosBack");
			this.Anim.ResetTrigger("DoggosBackAngle2");
			return;
		}
		if (this.angle == 12 || this.angle == 13)
		{
			this.Anim.SetTrigger("DoggosBack");
			this.Anim.ResetTrigger("DoggosWalkingSideRight");
			this.Anim.ResetTrigger("DoggosFrontAngle1");
			this.Anim.ResetTrigger("DoggosWalkingFront");
			this.Anim.ResetTrigger("DoggosFrontAngle2");
			this.Anim.ResetTrigger("DoggosWalkingSideLeft");
			this.Anim.ResetTrigger("DoggosBackAngle1");
			this.Anim.ResetTrigger("DoggosBackAngle2");
			return;
		}
		// The last pair needs no return, as nothing follows it.
		if (this.angle == 14 || this.angle == 15)
		{
			this.Anim.SetTrigger("DoggosBackAngle2");
			this.Anim.ResetTrigger("DoggosWalkingSideRight");
			this.Anim.ResetTrigger("DoggosFrontAngle1");
			this.Anim.ResetTrigger("DoggosWalkingFront");
			this.Anim.ResetTrigger("DoggosFrontAngle2");
			this.Anim.ResetTrigger("DoggosWalkingSideLeft");
			this.Anim.ResetTrigger("DoggosBackAngle1");
			this.Anim.ResetTrigger("DoggosBack");
		}
	}

	public float debug;

	public int angle;

	public float angleF;

	private SpriteRenderer sprite;

	public Transform cam;

	public Transform body;

	private Animator Anim;
}
