/*
 * Picks one of eight angry facing triggers from the direction between the camera and the body, so
 * the animation shows the side facing the viewer. Each frame it takes the camera's bearing from
 * the body in the XZ plane, adds the body's yaw, and splits the circle into sixteen 22.5-degree
 * sectors, with each pair of sectors mapped to one trigger. After setting the chosen trigger it
 * resets the other seven, so a trigger set on an earlier frame does not stay pending.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhontyAngrySpriteScript : MonoBehaviour
{
    /// <summary>
    /// Holds a copy of the body's yaw, written each frame and not read by this script.
    /// </summary>
    public float debug;
    /// <summary>
    /// Sector index, from 0 to 15, with each sector 22.5 degrees wide.
    /// </summary>
    public int angle;
    public float angleF;
    SpriteRenderer sprite;
    public Transform cam;
    public Transform body;

    public Animator Anim;
    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Bearing of the camera from the body, measured from +X toward +Z, in degrees; the next
        // line wraps negative values into 0 to 360.
        angleF = Mathf.Atan2((cam.position.z - body.position.z), (cam.position.x - body.position.x)) * Mathf.Rad2Deg;
        if (angleF < 0)
            angleF += 360;
        debug = body.eulerAngles.y;
        // Adding the yaw turns the world bearing into a bearing relative to the body's facing; the
        // sum stays below 720.
        angleF += body.eulerAngles.y;
        // Example: with the camera due +X of the body (bearing 0) and a yaw of 90, 90 / 22.5 = 4,
        // which selects AngryForward.
        angle = Mathf.RoundToInt(angleF / 22.5f);
        // Folds indices of 16 or more back into 0 to 15: 350 degrees rounds to 16 and becomes 0,
        // and a sum just under 720 rounds to 32 and is folded twice.
        while (angle < 0 || angle >= 16)
            angle += (int)(-16 * Mathf.Sign(angle));
        // Indices 0 and 1 cover about -11.25 to 33.75 degrees. Each later block takes the next two
        // indices, that is the next 45 degrees.
        if (angle == 0|angle==1){Anim.SetTrigger("AngrySideRight");
                                Anim.ResetTrigger("AngryForwardAngle1");
                                Anim.ResetTrigger("AngryForward");
                                Anim.ResetTrigger("AngryForwardAngle2");
                                Anim.ResetTrigger("AngrySideLeft");
                                Anim.ResetTrigger("AngryBackwardAngle1");
                                Anim.ResetTrigger("AngryBackward");
                                Anim.ResetTrigger("AngryBackwardAngle2");}
        
        // Indices 2 and 3 cover about 33.75 to 78.75 degrees.
        if (angle == 2|angle==3){Anim.SetTrigger("AngryForwardAngle1");
                                Anim.ResetTrigger("AngrySideRight");
                                Anim.ResetTrigger("AngryForward");
                                Anim.ResetTrigger("AngryForwardAngle2");
                                Anim.ResetTrigger("AngrySideLeft");
                                Anim.ResetTrigger("AngryBackwardAngle1");
                                Anim.ResetTrigger("AngryBackward");
                                Anim.ResetTrigger("AngryBackwardAngle2");}
        
        // Indices 4 and 5 cover about 78.75 to 123.75 degrees.
        if (angle == 4|angle==5){Anim.SetTrigger("AngryForward");
                                Anim.ResetTrigger("AngrySideRight");
                                Anim.ResetTrigger("AngryForwardAngle1");
                                Anim.ResetTrigger("AngryForwardAngle2");
                                Anim.ResetTrigger("AngrySideLeft");
                                Anim.ResetTrigger("AngryBackwardAngle1");
                                Anim.ResetTrigger("AngryBackward");
                                Anim.ResetTrigger("AngryBackwardAngle2");}
        
        // Indices 6 and 7 cover about 123.75 to 168.75 degrees.
        if (angle == 6|angle==7){Anim.SetTrigger("AngryForwardAngle2");
                                Anim.ResetTrigger("AngrySideRight");
                                Anim.ResetTrigger("AngryForwardAngle1");
                                Anim.ResetTrigger("AngryForward");
                                Anim.ResetTrigger("AngrySideLeft");
                                Anim.ResetTrigger("AngryBackwardAngle1");
                                Anim.ResetTrigger("AngryBackward");
                                Anim.ResetTrigger("AngryBackwardAngle2");}
        
        // Indices 8 and 9 cover about 168.75 to 213.75 degrees.
        if (angle == 8|angle==9){Anim.SetTrigger("AngrySideLeft");
                                Anim.ResetTrigger("AngrySideRight");
                                Anim.ResetTrigger("AngryForwardAngle1");
                                Anim.ResetTrigger("AngryForward");
                                Anim.ResetTrigger("AngryForwardAngle2");
                                Anim.ResetTrigger("AngryBackwardAngle1");
                                Anim.ResetTrigger("AngryBackward");
                                Anim.ResetTrigger("AngryBackwardAngle2");}
        
        // Indices 10 and 11 cover about 213.75 to 258.75 degrees.
        if (angle == 10|angle==11){Anim.SetTrigger("AngryBackwardAngle1");
                                  Anim.ResetTrigger("AngrySideRight");
                                  Anim.ResetTrigger("AngryForwardAngle1");
                                  Anim.ResetTrigger("AngryForward");
                                  Anim.ResetTrigger("AngryForwardAngle2");
                                  Anim.ResetTrigger("AngrySideLeft");
                                  Anim.ResetTrigger("AngryBackward");
                                  Anim.ResetTrigger("AngryBackwardAngle2");}
        
        // Indices 12 and 13 cover about 258.75 to 303.75 degrees.
        if (angle == 12|angle==13){Anim.SetTrigger("AngryBackward");
                                  Anim.ResetTrigger("AngrySideRight");
                                  Anim.ResetTrigger("AngryForwardAngle1");
                                  Anim.ResetTrigger("AngryForward");
                                  Anim.ResetTrigger("AngryForwardAngle2");
                                  Anim.ResetTrigger("AngrySideLeft");
                                  Anim.ResetTrigger("AngryBackwardAngle1");
                                  Anim.ResetTrigger("AngryBackwardAngle2");}
        
        // Indices 14 and 15 cover about 303.75 to 348.75 degrees, which closes the circle with the
        // first block.
        if (angle == 14|angle==15){Anim.SetTrigger("AngryBackwardAngle2");
                                  Anim.ResetTrigger("AngrySideRight");
                                  Anim.ResetTrigger("AngryForwardAngle1");
                                  Anim.ResetTrigger("AngryForward");
                                  Anim.ResetTrigger("AngryForwardAngle2");
                                  Anim.ResetTrigger("AngrySideLeft");
                                  Anim.ResetTrigger("AngryBackwardAngle1");
                                  Anim.ResetTrigger("AngryBackward");}
    }
}
