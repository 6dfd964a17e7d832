using UnityEngine;

public class FloodTextureScript : MonoBehaviour
{
    public float FloodSpeed;
    public MeshRenderer FloodTexture;
    public FloodEvent floodEvent;
    // Start is called before the first frame update
    void Start()
    {
        FloodSpeed = 0.05f;
    }

    // Update is called once per frame
    void Update()
    {
            // The offset grows with Time.time, so the texture scrolls 0.05 UV units per second,
            // one full repeat every 20 s, whether or not a flood is on.
            float offset = Time.time * FloodSpeed;
            FloodTexture.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
    }
}
