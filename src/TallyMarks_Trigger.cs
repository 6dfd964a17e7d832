/*
 * Watches a classroom trigger. Once TallyMarksUndersim is inside and the player joins it, a random
 * 10 to 30 second stay counts down; when it ends, timerReached0 is set. If the player leaves
 * before then, AlertBaldi is called.
 */
using UnityEngine;

public class TallyMarks_Trigger : MonoBehaviour
{
	void Start()
	{
		StayTime = UnityEngine.Random.Range(10f, 30f);
	}


	void Update()
	{
        if (TallyMarks_InClass == true & Player_InClass == true)
        {
            if (StayTime > 0f)
            {
				StayTime -= Time.deltaTime;
			}
            else
            {
                if (tallyMarks.timerReached0 == false)
                {
					tallyMarks.timerReached0 = true;
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.transform.name == "TallymarksUndersim")
        {
			TallyMarks_InClass = true;
        }

        // TallyMarks_InClass is never cleared in this class, so after the NPC has been inside
        // once, the player can enter and trigger the greeting at any later time.
        if (other.tag == "Player" & TallyMarks_InClass == true)
        {
			Player_InClass = true;
			tallyMarks.GreetPlayer();
		}
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            // A StayTime above 0 means the stay was cut short. An exit after it has run out only
            // clears Player_InClass.
            if (TallyMarks_InClass == true & StayTime > 0f)
            {
                if (tallyMarks.isActiveAndEnabled == true)
				{
                    tallyMarks.AlertBaldi();
                }
            }
            Player_InClass = false;
        }
    }

    public bool TallyMarks_InClass;
    public bool Player_InClass;

    public float StayTime;

    public TallyMarksUndersim tallyMarks;
}
