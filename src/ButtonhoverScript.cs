/*
 * Swaps a UI Image between OnOverImage and the sprite it held at Start, through OnHover and
 * OnHoverAway.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonhoverScript : MonoBehaviour
{
    public Sprite OnOverImage;
    private Sprite OnOverAwayImage;
    private Sprite curImage;
    // Start is called before the first frame update
    void Start()
    {
        curImage = GetComponent<Image>().sprite;
        OnOverAwayImage = curImage;
    }

    public void OnHover()
    {
        GetComponent<Image>().sprite = OnOverImage;
    }
    public void OnHoverAway()
    {
        GetComponent<Image>().sprite = OnOverAwayImage;
    }
}
