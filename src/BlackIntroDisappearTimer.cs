using UnityEngine;

public class BlackIntroDisappearTimer : MonoBehaviour
{
    public float BlackThingDisappearDelay;
    public GameObject BlackThing;
    // Start is called before the first frame update
    void Start()
    {
        BlackThing.SetActive(true);
        // The black overlay is shown for 1.8 seconds from scene start, then hidden.
        BlackThingDisappearDelay = 1.8f;
    }

    // Update is called once per frame
    void Update()
    {
        if(BlackThingDisappearDelay > 0){
            BlackThingDisappearDelay -= Time.deltaTime;
        }
        if(BlackThingDisappearDelay <= 0){
            // Once the delay runs out, the object is deactivated again every frame.
            BlackThing.SetActive(false);
        }
    }
}
