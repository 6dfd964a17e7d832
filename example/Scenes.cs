/*
 * Builds each scene's objects in code when a scene loads: Build resets the places counter, runs
 * the builder for the scene name, then calls Wire. Builders combine small helpers, Obj for a
 * positioned object plus Clip, Label, UIButton and Box for common components, and they set the
 * references between scripts directly. Wire then goes over every script's public fields by
 * reflection and fills those still null. Clips, sprites and materials come from Placeholder, named
 * players and places from Place, and component fields from the script's own object or the scene's
 * single instance. A field that a builder already set is never overwritten.
 */
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as Unity's scene files would hold them. Clips, sprites and
/// materials are blank placeholders.
/// </summary>
public static partial class Scenes
{
    public static void Build(string scene)
    {
        // places numbers the StandPlace objects that Place creates, so each scene's first one
        // lands at x = -20 again.
        places = 0;
        // An unrecognised name builds nothing, but Wire still runs over whatever objects are
        // present.
        switch (scene)
        {
            case "MainMenu": MainMenu(); break;
            case "School": School(); break;
            case "AppleControlMinigame": AppleControl(); break;
            case "EndCredits": EndCredits(); break;
            case "SecretEnding": SecretEnding(); break;
        }
        Wire();
    }

    /// <summary>
    /// Positions are local: under a parent, x, y and z are offsets from it, and with no parent the
    /// object is a root. Passing active false also leaves its children inactive in the hierarchy.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The clip is mono at 44100 samples a second, so its length is seconds times 44100 cut to an
    /// int: 60 seconds gives 2646000 samples.
    /// </summary>
    static AudioClip Clip(string name, float seconds = 1f) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static GameObject UIButton(string name, GameObject parent)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<Image>().sprite = new Sprite { name = name };
        g.AddComponent<Button>();
        return g;
    }

    /// <summary>
    /// Width sets both x and z, so the box is square from above: Box(g, 2, 6, true) gives a 2 by 6
    /// by 2 trigger.
    /// </summary>
    static T Box<T>(GameObject g, float width, float height, bool trigger) where T : Collider, new()
    {
        T c = g.AddComponent<T>();
        c.size = new Vector3(width, height, width);
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Fills what a scene file would for fields left empty: placeholder clips, sprites and
    /// materials, and a component of the field's type on the script's own object, else the only
    /// one in the scene.
    /// </summary>
    static void Wire()
    {
        // Collected once, before any field is filled, so objects that Place creates during wiring
        // are never candidates for component fields.
        var components = Host.All().SelectMany(g => g.GetComponents<Component>()).ToList();
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
        {
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = f.FieldType;
                // For an existing array of Unity objects, each null slot whose element type
                // Placeholder handles gets one named after the field plus its index, so slot 2 of
                // clips becomes clips2. Other slots, and arrays that are themselves null, stay as
                // they are.
                if (type.IsArray && f.GetValue(script) is UnityEngine.Object[] items)
                {
                    for (int i = 0; i < items.Length; i++) items[i] ??= Placeholder(type.GetElementType(), f.Name + i);
                }
                else if (f.GetValue(script) == null)
                {
                    // The sources are tried in a fixed order: a value by type from Placeholder,
                    // then one chosen by field name in Place, then a search among the scene's
                    // components.
                    object value = Placeholder(type, f.Name) ?? Place(script, f);
                    // Transform is left out of the search because every object has one; a
                    // Transform field gets a value only through Place.
                    if (value == null && typeof(Component).IsAssignableFrom(type) && type != typeof(Transform))
                    {
                        var matches = components.Where(type.IsInstanceOfType).ToList();
                        // A component on the script's own object wins. Otherwise the field takes
                        // the scene's instance only when exactly one exists; with two or more, it
                        // stays null.
                        value = script.gameObject.GetComponent(type) ?? (matches.Count == 1 ? matches[0] : null);
                    }
                    if (value != null) f.SetValue(script, value);
                }
            }
        }
    }

    /// <summary>Transforms and objects that the scripts name alike: the player, the camera, the wander target, party places.</summary>
    static object Place(MonoBehaviour script, FieldInfo f)
    {
        // Field names select an object: player names give Player, wander names give
        // AILocationSelector, cam gives the main camera and body gives the script's parent. A name
        // ending in StandPlace reuses an object of that name, or else makes a root at z = -50 and
        // x = 3 * places - 20, so the first lands at -20 and the next at -17.
        GameObject g =
            f.Name is "player" or "playerT" or "playerTransform" or "Player" ? Host.Find("Player") :
            f.Name is "wanderTarget" or "WanderTarget" or "AITransform" ? Host.Find("AILocationSelector") :
            f.Name == "cam" ? Camera.main?.gameObject :
            f.Name == "body" ? script.transform.parent?.gameObject :
            f.Name.EndsWith("StandPlace") ? Host.Find(f.Name) ?? Obj(f.Name, x: 3 * places++ - 20, z: -50) : null;
        // A GameObject field takes the object and a Transform field takes its transform; any other
        // field type, or no object found, yields null.
        return g == null ? null : f.FieldType == typeof(GameObject) ? g : f.FieldType == typeof(Transform) ? g.transform : null;
    }

    static int places;

    /// <summary>
    /// Only these three types get a new object, named after the field; any other type returns null,
    /// so Wire moves on to Place.
    /// </summary>
    static UnityEngine.Object Placeholder(Type type, string name) =>
        type == typeof(AudioClip) ? Clip(name) :
        type == typeof(Sprite) ? new Sprite { name = name } :
        type == typeof(Material) ? new Material { name = name } : null;

    static void MainMenu()
    {
        Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
        GameObject music = Obj("BAL_Mainmenu");
        AudioSource menuMusic = music.AddComponent<AudioSource>();
        // The menu music loops a 60-second clip, while the intro clip lasts 10 seconds and plays
        // once; both start as the scene is built.
        menuMusic.clip = Clip("BAL_Mainmenu", 60f);
        menuMusic.loop = true;
        menuMusic.Play();
        AudioSource intro = Obj("mus_Intro").AddComponent<AudioSource>();
        intro.clip = Clip("mus_Intro", 10f);
        intro.Play();

        GameObject canvas = Obj("MainCanvas");
        // The custom mode, minigames and loading screens start inactive; the buttons built below
        // hold references to them.
        GameObject custom = Obj("CustomModeScreen", active: false);
        GameObject minigames = Obj("MinigamesScreen", active: false);
        GameObject loading = Obj("LoadingScreen", active: false);
        StartButton start = loading.AddComponent<StartButton>();

        foreach (string mode in new[] { "Main Mode", "Free Run" })
        {
            Gamemodeselectscript select = UIButton(mode, canvas).AddComponent<Gamemodeselectscript>();
            (select.LoadingScreen, select.MainCanvas, select.StartGame) = (loading, canvas, start);
        }
        Text modeText = Label("ModeText", canvas);
        foreach (string name in new[] { "StoryButton", "EndlessButton", "CustomButton", "MinigamesButton" })
        {
            GameObject b = UIButton(name, canvas);
            b.AddComponent<ModeTextScript>().ModeText = modeText;
            b.AddComponent<ButtonhoverScript>();
        }
        CustomModeButton customButton = Host.Find("CustomButton").AddComponent<CustomModeButton>();
        customButton.CustomModeScreen = custom;
        MinigamesButtonScript minigamesButton = Host.Find("MinigamesButton").AddComponent<MinigamesButtonScript>();
        minigamesButton.MinigamesScreen = minigames;

        // Each type named ...OnOffScript gets a holder named without Script, so PTOnOffScript
        // gives PTOnOff. The holder gets On and Off buttons carrying the type prefix + Button,
        // here PTOnOffButton, whose field named PTOnOff is set to the holder's toggle.
        foreach (Type toggle in typeof(PTOnOffScript).Assembly.GetTypes().Where(t => t.Name.EndsWith("OnOffScript")))
        {
            string prefix = toggle.Name.Substring(0, toggle.Name.Length - "Script".Length);
            GameObject holder = Obj(prefix, custom);
            // The Text sits on the toggle's own object, which is where Wire looks first if the
            // toggle has a Text field.
            holder.AddComponent<Text>();
            Component script = holder.AddComponent(toggle);
            foreach (string side in new[] { "OnButton", "OffButton" })
            {
                Type buttonType = toggle.Assembly.GetType(prefix + "Button");
                buttonType.GetField(prefix).SetValue(UIButton(side, holder).AddComponent(buttonType), script);
            }
        }
        foreach (string name in new[] { "AllOffButton", "AllOnButton", "RandomizeButton" })
        {
            UIButton(name, custom).AddComponent<CustomModeSpecialButton>();
        }
        for (int i = 1; i <= 5; i++)
        {
            UIButton("Challenge" + i, custom).AddComponent<CustomModeChallengesScript>();
        }
        CustomModeStartButton customStart = UIButton("CustomModeStartButton", custom).AddComponent<CustomModeStartButton>();
        (customStart.LoadingScreen, customStart.MainCanvas, customStart.CustomModeScreen, customStart.StartGame) = (loading, canvas, custom, start);

        GameObject apple = UIButton("AppleControlMinigame", minigames);
        apple.AddComponent<MinigamesButtonScript>().MinigamesScreen = minigames;
        apple.AddComponent<MinigamesTextScript>().MinigameText = Label("MinigameText", minigames);
        apple.AddComponent<ButtonhoverScript>();
        // These scripts get the two menu sources here because Wire, which finds two AudioSources
        // in the scene and none on these buttons, would leave such fields null.
        foreach (MinigamesButtonScript b in new[] { minigamesButton, apple.GetComponent<MinigamesButtonScript>() })
        {
            (b.BAL_Mainmenu, b.mus_Intro) = (menuMusic, intro);
        }
        (customButton.BAL_Mainmenu, customButton.mus_Intro) = (menuMusic, intro);

        RandomTipTextScript tip = Obj("Tip", loading).AddComponent<RandomTipTextScript>();
        tip.LoadingText = tip.gameObject.AddComponent<Text>();
        RandomLoadingImageScript images = Obj("LoadingImages", loading).AddComponent<RandomLoadingImageScript>();
        images.tip = tip;
        // The fields LoadingScreen1 to LoadingScreen18 are set by reflected name, each to its own
        // inactive child.
        for (int i = 1; i <= 18; i++)
        {
            typeof(RandomLoadingImageScript).GetField("LoadingScreen" + i).SetValue(images, Obj("LoadingScreen" + i, images.gameObject, active: false));
        }

        Obj("IntroTimer").AddComponent<BlackIntroDisappearTimer>().BlackThing = Obj("BlackThing");
    }

    static void AppleControl()
    {
        GameObject player = Obj("Player");
        player.tag = "Player";
        Box<BoxCollider>(player, 1, 6, false);
        player.AddComponent<Rigidbody>();
        PlayerScriptAppleControl ps = player.AddComponent<PlayerScriptAppleControl>();
        (ps.walkSpeed, ps.runSpeed, ps.maxStamina, ps.staminaRate) = (10f, 16f, 100f, 10f);
        ps.staminaBar = Obj("StaminaBar").AddComponent<Slider>();
        ps.jumpRopeScreen = Obj("JumpRopeScreen", active: false);
        ps.hud = Obj("HUD").AddComponent<Canvas>();

        // Baldi starts inactive, 60 units behind the player's start.
        GameObject baldi = Obj("Baldi", x: 0, z: -60, active: false);
        Box<BoxCollider>(baldi, 2, 6, true);
        baldi.AddComponent<NavMeshAgent>().speed = 15f;
        baldi.AddComponent<BaldiScript>();
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        CameraAC follow = camera.AddComponent<CameraAC>();
        (follow.player, follow.baldi) = (player, baldi.transform);

        GameObject controller = Obj("GameController");
        controller.AddComponent<CursorControllerScript>();
        GCAppleController gc = controller.AddComponent<GCAppleController>();
        (gc.reticle, gc.baldi, gc.tutorBaldi) = (Obj("Reticle"), baldi, Obj("TutorBaldi", z: 5));
        gc.timerText = Obj("TimerText").AddComponent<TMP_Text>();
        AppleController apples = controller.AddComponent<AppleController>();
        apples.applesNeeded = 43;
        // A row of apples 3 units in front of where the player walks, 3 units apart.
        for (int i = 0; i < 43; i++)
        {
            GameObject apple = Obj("Pickup_Apple", x: 3 * i, z: 3);
            Box<BoxCollider>(apple, 1, 1, false);
            ApplePickupScript pickup = apple.AddComponent<ApplePickupScript>();
            (pickup.player, pickup.appleController) = (player.transform, apples);
        }
    }

    static void EndCredits()
    {
        // Slideshow must already hold five or more slots; slides 1 to 5 go in inactive.
        EndCreditsText credits = Obj("EndCredits").AddComponent<EndCreditsText>();
        for (int i = 0; i < 5; i++)
        {
            credits.Slideshow[i] = Obj("Slide" + (i + 1), credits.gameObject, active: false);
        }
    }

    static void SecretEnding()
    {
        SecretEndingScript ending = Obj("SecretEnding").AddComponent<SecretEndingScript>();
        // The music object starts inactive with its 30-second looping clip; both labels hang under
        // the text background.
        ending.Music = Obj("Music", active: false);
        AudioSource music = ending.Music.AddComponent<AudioSource>();
        (music.clip, music.loop) = (Clip("SecretEndingMusic", 30f), true);
        ending.TextBackground = Obj("TextBackground");
        ending.CharacterFace = Obj("CharacterFace");
        ending.CurrentCharacterFace = ending.CharacterFace.AddComponent<Image>();
        ending.ConversationText = Label("ConversationText", ending.TextBackground);
        ending.NameText = Label("NameText", ending.TextBackground);
    }
}
