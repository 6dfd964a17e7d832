using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RandomItemsSpawnScript : MonoBehaviour
{
    public GameObject[] Items = new GameObject[19];
    public int id;
    // Start is called before the first frame update
    void Start()
    {
        // Rounding a float from 0 to 18 gives an index from 0 to 18, so Items needs 19 entries.
        // Index 0 covers only values below 0.5 and index 18 only values from 17.5 up, so each is
        // half as likely as the rest.
        id = Mathf.RoundToInt(Random.Range(0f, 18f));
        ItemSpawn();
    }
    void ItemSpawn()
    {
        Items[id].SetActive(true);
    }
}
