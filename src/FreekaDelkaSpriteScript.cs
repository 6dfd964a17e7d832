/*
 * Picks one of eight walk animations for a billboard sprite, based on where the camera stands
 * relative to the body and which way the body faces. Each frame, the camera's bearing in the XZ
 * plane plus the body's yaw is split into sixteen 22.5-degree sectors. Each pair of sectors sets
 * one animator trigger and resets the other seven, so only one trigger stays pending.
 */
using UnityEngine;

public class FreekaDelkaSpriteScript : MonoBehaviour
{
    /// <summary>
    /// Holds the body's yaw each frame so it can be viewed in the Inspector.
    /// </summary>
    public float debug;

    public int angle;

    public float angleF;

    SpriteRenderer sprite;
    public Transform cam;
    public Transform body;
    Animator Anim;
    

    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        Anim = GetComponent<Animator>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Atan2 of the Z and X offsets gives the camera's bearing from the body in degrees, from
        // -180 to 180; for a camera directly +Z of the body, Atan2(1, 0) gives 90.
        angleF = Mathf.Atan2(cam.position.z - body.position.z, cam.position.x - body.position.x) * Mathf.Rad2Deg;

        // Moves the bearing into 0 to 360, so adding the yaw below gives a value under 720.
        if (angleF < 0)
        {
            angleF += 360;
        }

        debug = body.eulerAngles.y;

        angleF += body.eulerAngles.y;

        // Rounds to the nearest 22.5-degree sector: bearing 90 with yaw 0 gives 4, the
        // FkaDWalkFront case; bearing 300 with yaw 90 gives 390 / 22.5 = 17.33, rounded to 17.
        angle = Mathf.RoundToInt(angleF / 22.5f);

        // Wraps the sector into 0 to 15 in steps of 16 in either direction, so 17 becomes 1 and 32
        // becomes 0.
        while (angle < 0 || angle >= 16)
        {
            angle += (int)(-16f * Mathf.Sign(angle));
        }

        // After rounding, sectors 0 and 1 span about 348.75 to 33.75 degrees; every branch resets
        // all the other triggers so a stale one cannot fire after the view changes.
        if (angle == 0 || angle == 1)
        {
            Anim.SetTrigger("FkaDWalkSideRight");

            Anim.ResetTrigger("FkaDWalkFrontAngle2");
            Anim.ResetTrigger("FkaDWalkFront");
            Anim.ResetTrigger("FkaDalkFrontAngle1");
            Anim.ResetTrigger("FkaDWalkSideLeft");
            Anim.ResetTrigger("FkaDWalkBackAngle1");
            Anim.ResetTrigger("FkaDWalkBack");
            Anim.ResetTrigger("FkaDWalkBackAngle2");
        }
        else if (angle == 2 || angle == 3)
        {
            Anim.SetTrigger("FkaDWalkFrontAngle2");

            Anim.ResetTrigger("FkaDWalkSideRight");
            Anim.ResetTrigger("FkaDWalkFront");
            Anim.ResetTrigger("FkaDalkFrontAngle1");
            Anim.ResetTrigger("FkaDWalkSideLeft");
            Anim.ResetTrigger("FkaDWalkBackAngle1");
            Anim.ResetTrigger("FkaDWalkBack");
            Anim.ResetTrigger("FkaDWalkBackAngle2");
        }
        else if (angle == 4 || angle == 5)
        {
            Anim.SetTrigger("FkaDWalkFront");

            Anim.ResetTrigger("FkaDWalkSideRight");
            Anim.ResetTrigger("FkaDWalkFrontAngle2");
            Anim.ResetTrigger("FkaDalkFrontAngle1");
            Anim.ResetTrigger("FkaDWalkSideLeft");
            Anim.ResetTrigger("FkaDWalkBackAngle1");
            Anim.ResetTrigger("FkaDWalkBack");
            Anim.ResetTrigger("FkaDWalkBackAngle2");
        }
        else if (angle == 6 || angle == 7)
        {
            Anim.SetTrigger("FkaDalkFrontAngle1");

            Anim.ResetTrigger("FkaDWalkSideRight");
            Anim.ResetTrigger("FkaDWalkFrontAngle2");
            Anim.ResetTrigger("FkaDWalkFront");
            Anim.ResetTrigger("FkaDWalkSideLeft");
            Anim.ResetTrigger("FkaDWalkBackAngle1");
            Anim.ResetTrigger("FkaDWalkBack");
            Anim.ResetTrigger("FkaDWalkBackAngle2");
        }
        else if (angle == 8 || angle == 9)
        {
            Anim.SetTrigger("FkaDWalkSideLeft");

            Anim.ResetTrigger("FkaDWalkSideRight");
            Anim.ResetTrigger("FkaDWalkFrontAngle2");
            Anim.ResetTrigger("FkaDWalkFront");
            Anim.ResetTrigger("FkaDalkFrontAngle1");
            Anim.ResetTrigger("FkaDWalkBackAngle1");
            Anim.ResetTrigger("FkaDWalkBack");
            Anim.ResetTrigger("FkaDWalkBackAngle2");
        }
        else if (angle == 10 ||  angle == 11)
        {
            Anim.SetTrigger("FkaDWalkBackAngle1");

            Anim.ResetTrigger("FkaDWalkSideRight");
            Anim.ResetTrigger("FkaDWalkFrontAngle2");
            Anim.ResetTrigger("FkaDWalkFront");
            Anim.ResetTrigger("FkaDalkFrontAngle1");
            Anim.ResetTrigger("FkaDWalkSideLeft");
            Anim.ResetTrigger("FkaDWalkBack");
            Anim.ResetTrigger("FkaDWalkBackAngle2");
        }
        else if (angle == 12 || angle == 13)
        {
            Anim.SetTrigger("FkaDWalkBack");

            Anim.ResetTrigger("FkaDWalkSideRight");
            Anim.ResetTrigger("FkaDWalkFrontAngle2");
            Anim.ResetTrigger("FkaDWalkFront");
            Anim.ResetTrigger("FkaDalkFrontAngle1");
            Anim.ResetTrigger("FkaDWalkSideLeft");
            Anim.ResetTrigger("FkaDWalkBackAngle1");
            Anim.ResetTrigger("FkaDWalkBackAngle2");
        }
        else if (angle == 14 || angle == 15)
        {
            // Sectors 14 and 15 close the circle just before the wrap back to 0.
            Anim.SetTrigger("FkaDWalkBackAngle2");

            Anim.ResetTrigger("FkaDWalkSideRight");
            Anim.ResetTrigger("FkaDWalkFrontAngle2");
            Anim.ResetTrigger("FkaDWalkFront");
            Anim.ResetTrigger("FkaDalkFrontAngle1");
            Anim.ResetTrigger("FkaDWalkSideLeft");
            Anim.ResetTrigger("FkaDWalkBackAngle1");
            Anim.ResetTrigger("FkaDWalkBack");
        }
    }
}
