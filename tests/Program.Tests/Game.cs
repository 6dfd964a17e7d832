using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the host and reads its objects.</summary>
static class Game
{
    public static void Start(string scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Host.Load(scene);
    }

    public static void Do(params string[] actions)
    {
        foreach (string action in actions) Host.Do(action);
    }

    public static T Get<T>(string path) => Host.Find(path).GetComponent<T>();

    public static bool Active(string path) => Host.Find(path).activeInHierarchy;

    /// <summary>Turns off the named objects, or the events other than the named one.</summary>
    public static void Off(params string[] paths)
    {
        foreach (string path in paths) Host.Find(path).SetActive(false);
    }

    /// <summary>Keeps the roaming characters out of the way of clicks.</summary>
    public static void NoCharacters()
    {
        foreach (GameObject g in Host.All())
        {
            if (g.GetComponent<UnityEngine.AI.NavMeshAgent>() != null || g.name == "The Test") g.SetActive(false);
        }
    }

    public static void OnlyEvent(string name)
    {
        foreach (string e in new[] { "FogEvent", "FloodEvent", "PartyEvent", "HeadphonesEvent", "PlayerDeafEvent", "CallingMrNastyGuyEvent" })
        {
            ((Behaviour)Host.Find(e).GetComponent(typeof(FogEvent).Assembly.GetType(e))).enabled = e == name;
        }
    }

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
