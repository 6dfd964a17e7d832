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
        foreach (string axis in new[] { "Forward", "Strafe", "Run", "Look Behind" }) Input.SetAxis(axis, 0f);
        Host.Load(scene);
    }

    public static void Do(params string[] actions)
    {
        foreach (string action in actions) Host.Do(action);
    }

    public static T Get<T>(string path) => Host.Find(path).GetComponent<T>();

    public static bool Active(string path) => Host.Find(path).activeInHierarchy;

    /// <summary>Turns off the named objects.</summary>
    public static void Off(params string[] paths)
    {
        foreach (string path in paths) Host.Find(path).SetActive(false);
    }

    /// <summary>Keeps the roaming characters other than the named ones out of the way.</summary>
    public static void NoCharacters(params string[] except)
    {
        foreach (GameObject g in Host.All())
        {
            if ((g.GetComponent<UnityEngine.AI.NavMeshAgent>() != null || g.name == "The Test") && !System.Array.Exists(except, e => e == g.name)) g.SetActive(false);
        }
    }

    /// <summary>The player steps to a spot beside a character.</summary>
    public static void Near(string who, float dx, float dz)
    {
        Vector3 at = Host.Find(who).transform.position;
        Host.Find("Player").transform.position = new Vector3(at.x + dx, 0f, at.z + dz);
    }

    /// <summary>Runs the game frame by frame until the condition holds, for at most the given seconds.</summary>
    public static bool Until(System.Func<bool> condition, float seconds)
    {
        for (float t = 0f; t < seconds && !condition(); t += Host.FrameTime) Host.Wait(Host.FrameTime);
        return condition();
    }

    public static float Distance(string a, string b) => Vector3.Distance(At(a), At(b));

    public static Vector3 At(string path) => Host.Find(path).transform.position;

    /// <summary>Leaves the named event running and switches the others off; a name of no event switches all off.</summary>
    public static void OnlyEvent(string name)
    {
        foreach (string e in new[] { "FogEvent", "FloodEvent", "PartyEvent", "HeadphonesEvent", "PlayerDeafEvent", "CallingMrNastyGuyEvent" })
        {
            ((Behaviour)Host.Find(e).GetComponent(typeof(FogEvent).Assembly.GetType(e))).enabled = e == name;
        }
    }

    /// <summary>What the game prints while it runs.</summary>
    public static string Printed(System.Action run)
    {
        System.IO.TextWriter console = System.Console.Out;
        var output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
