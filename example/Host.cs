/*
 * Drives a run of the game from text lines: Main loads a starting scene, then hands each line from
 * standard input to Do. Do parses a verb and either sets input, edits or prints a scene object, or
 * advances frames. Objects are found by name path through Find, which searches the hierarchy list
 * that All builds. The static constructor ties every scene load to Scenes.Build, so loading a
 * scene by name is what creates its objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does what the engine and its scene files would: loads a scene, runs the player loop at 60
/// frames a second and turns action lines into the player's input.
/// </summary>
public static class Host
{
    public const float FrameTime = 1f / 60f;

    /// <summary>
    /// Runs before Main, so the handler is in place before the first Load; from then on each load
    /// calls Scenes.Build with the scene's name.
    /// </summary>
    static Host()
    {
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
    }

    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    /// <summary>Starts the game at a scene; what was running is dropped first.</summary>
    public static void Load(string scene)
    {
        foreach (GameObject g in SceneManager.GetActiveScene().GetRootGameObjects()) UnityEngine.Object.Destroy(g);
        SceneManager.LoadScene(scene);
        // One frame is run right after loading, so the new scene has been stepped once before the
        // first action line is handled.
        PlayerLoop.RunFrame(FrameTime);
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds / FrameTime under Math.Round's default, which rounds halves
        // to even: wait 2 runs 120 frames, wait 0.01 gives 0.6 and runs 1, and wait 0.005 gives
        // 0.3 and runs none.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
        {
            PlayerLoop.RunFrame(FrameTime);
        }
    }

    /// <summary>An object of the loaded scene by name or "Parent/Child" path: the first active one, else an inactive one.</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        bool Matches(GameObject g)
        {
            Transform t = g.transform;
            // Parts are matched from the last one upward through the parents, so "Canvas/Button"
            // matches any Button whose parent is Canvas, wherever Canvas sits. A path with more
            // parts than the object has ancestors fails once t reaches null.
            int i = parts.Length - 1;
            while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
            return i < 0;
        }
        // OrderBy is stable, so active objects come first and ties keep All's hierarchy order;
        // among several objects named "Wall", Find returns the first active one built.
        return All().Where(Matches).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
    }

    public static IEnumerable<GameObject> All()
    {
        // Depth first, each object before its children, inactive ones included, so Find can reach
        // objects under inactive parents.
        IEnumerable<GameObject> Below(Transform t) =>
            new[] { t.gameObject }.Concat(Enumerable.Range(0, t.childCount).SelectMany(i => Below(t.GetChild(i))));
        return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(g => Below(g.transform)).ToList();
    }

    public static void Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string verb = words[0], rest = words.Length > 1 ? words[1] : "";
        switch (verb)
        {
            case "click": Click(rest); break;
            case "hover": Send(rest, "OnHover"); break;
            case "unhover": Send(rest, "OnHoverAway"); break;
            case "key": Input.SetKeyDown(rest); PlayerLoop.RunFrame(FrameTime); break;
            case "axis":
                // The number is taken after the last space, so the axis name may contain spaces;
                // "axis Horizontal 0.5" sets Horizontal to 0.5 and, unlike key, runs no frame.
                int cut = rest.LastIndexOf(' ');
                Input.SetAxis(rest.Substring(0, cut), float.Parse(rest.Substring(cut + 1), CultureInfo.InvariantCulture));
                break;
            case "type":
                // The path ends at the first space and everything after it is the text, so "type
                // MrMixAnswer food3" sets food3; the path itself must contain no spaces here.
                string[] pathText = rest.Split(' ', 2);
                InputField field = Target(pathText[0])?.GetComponent<InputField>();
                if (field != null) field.text = pathText.Length > 1 ? pathText[1] : "";
                break;
            case "move":
                // The last three words are x, y and z, and the words before them are joined back
                // into the path, so "move Mr Mix 0 0 5" puts Mr Mix at world position (0, 0, 5);
                // no frame is run.
                string[] p = rest.Split(' ');
                float[] xyz = p.Skip(p.Length - 3).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                GameObject moved = Target(string.Join(" ", p.Take(p.Length - 3)));
                if (moved != null) moved.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
                break;
            case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "show":
                GameObject shown = Target(rest);
                if (shown != null) Console.WriteLine(Show(shown));
                break;
            case "": break;
            default: Console.WriteLine("Unknown action: " + line); break;
        }
    }

    /// <summary>The object an action names, or null once it has said that there is none.</summary>
    static GameObject Target(string path)
    {
        GameObject g = Find(path);
        if (g == null) Console.WriteLine("No object: " + path);
        return g;
    }

    /// <summary>A UI button gets its onClick; a world object is aimed at and clicked with the left mouse button.</summary>
    static void Click(string path)
    {
        GameObject target = Target(path);
        if (target == null) return;
        Button button = target.GetComponent<Button>();
        if (button != null)
        {
            if (button.isActiveAndEnabled) button.onClick.Invoke();
        }
        else
        {
            // Without a Button, the main camera is turned to face the object's position and a left
            // mouse press is set before the frame below runs.
            Camera.main.transform.LookAt(target.transform.position);
            Input.SetMouseButtonDown();
        }
        PlayerLoop.RunFrame(FrameTime);
    }

    // What an EventTrigger on the object would send.
    static void Send(string path, string message)
    {
        GameObject target = Target(path);
        if (target == null) return;
        if (target.activeInHierarchy) PlayerLoop.Send(target, message, null);
        PlayerLoop.RunFrame(FrameTime);
    }

    public static string Show(GameObject g)
    {
        var lines = new List<string> { $"{g.name}: active={g.activeInHierarchy} position={g.transform.position}" };
        string text = g.GetComponent<Text>()?.text ?? g.GetComponent<TMPro.TMP_Text>()?.text ?? g.GetComponent<InputField>()?.text;
        if (text != null) lines.Add($"  text=\"{text}\"");
        if (g.GetComponent<Graphic>() is Graphic graphic) lines.Add($"  color={graphic.color}");
        Sprite sprite = g.GetComponent<Image>()?.sprite ?? g.GetComponent<SpriteRenderer>()?.sprite;
        if (sprite != null) lines.Add($"  sprite={sprite.name}");
        if (g.GetComponent<Renderer>()?.material is Material material) lines.Add($"  material={material.name}");
        if (g.GetComponent<AudioSource>() is AudioSource audio) lines.Add($"  playing={audio.isPlaying} lastClip={Format(audio.lastPlayed)}");
        // Lists each public instance field of every script, inherited public fields included, so
        // values that Wire filled show up here too.
        foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour>())
        {
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                lines.Add($"  {script.GetType().Name}.{f.Name} = {Format(f.GetValue(script))}");
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// The string case must come before IEnumerable because a string is one. Collections print
    /// recursively, and IFormattable values use the invariant culture, so a float array prints as
    /// [1.5, 2] and a Vector3 uses dots whatever the machine's locale.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        string s => "\"" + s + "\"",
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };
}
