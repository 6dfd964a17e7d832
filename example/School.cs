/*
 * Builds the school level with shared helpers: Wall places solid 40-high boxes, Character gives
 * each roaming figure the same trigger box, navigation agent, audio, sprite and animator, and
 * Points lays rings of target transforms for the location selector. School then creates the walls,
 * player, controllers, events, characters and start-room machines, setting cross-references
 * directly. Several later lines look up earlier objects by name through Host.Find, so creation
 * order matters. Anything left null is filled by Scenes.Wire once this method returns.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The school level: the player starts in a walled room at the origin with the machines; the
/// characters roam the hallways and rooms around it, and Freek-a-Delka the walled labyrinth.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The box is centred on (x, 0, z) with width along x and depth along z, so Wall(..., 0, 300,
    /// 600, 1) spans x from -300 to 300.
    /// </summary>
    static GameObject Wall(string name, float x, float z, float width, float depth)
    {
        GameObject wall = Obj(name, x: x, z: z);
        wall.AddComponent<BoxCollider>().size = new Vector3(width, 40, depth);
        return wall;
    }

    /// <summary>
    /// Putting AudioSource, SpriteRenderer and Animator on the character itself lets Wire fill a
    /// script's fields of those types from its own object.
    /// </summary>
    static GameObject Character(string name, float x, float z, bool active = true)
    {
        GameObject g = Obj(name, x: x, z: z, active: active);
        Box<BoxCollider>(g, 2, 6, true);
        NavMeshAgent agent = g.AddComponent<NavMeshAgent>();
        (agent.speed, agent.baseOffset) = (15f, 1f);
        g.AddComponent<AudioSource>();
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<Animator>();
        return g;
    }

    /// <summary>
    /// Points are spaced evenly on a circle around (x, z): Points("Room", 6, 40) puts Room0 at (40,
    /// 0), Room1 at about (20, 34.6) and Room3 at (-40, 0).
    /// </summary>
    static Transform[] Points(string name, int count, float radius, float x = 0, float z = 0)
    {
        var points = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            double a = 2 * Math.PI * i / count;
            points[i] = Obj(name + i, x: x + radius * (float)Math.Cos(a), z: z + radius * (float)Math.Sin(a)).transform;
        }
        return points;
    }

    static void School()
    {
        // The school's outer walls, and the start room's walls, which keep the player out of sight.
        Wall("Wall", 0, 300, 600, 1);
        // The outer square spans ±300 on both axes; the start room below spans ±12, enough for the
        // machines at ±8.
        Wall("Wall (1)", 0, -300, 600, 1);
        Wall("Wall (2)", 300, 0, 1, 600);
        Wall("Wall", -300, 0, 1, 600);
        Wall("Wall", 0, 12, 24, 1);
        Wall("Wall", 0, -12, 24, 1);
        Wall("Wall", 12, 0, 1, 24);
        Wall("Wall", -12, 0, 1, 24);
        // The labyrinth's walls; its one doorway, in the south wall, holds the RUST door.
        Wall("Wall", 200, 230, 60, 1);
        // The labyrinth is a box from 170 to 230 on both axes. Its south wall is two 28-wide
        // pieces, 170 to 198 and 202 to 230, leaving a 4-unit gap at x = 200 for the door.
        Wall("Wall", 170, 200, 1, 60);
        Wall("Wall", 230, 200, 1, 60);
        Wall("Wall", 184, 170, 28, 1);
        Wall("Wall", 216, 170, 28, 1);

        GameObject player = Obj("Player");
        player.tag = "Player";
        Box<BoxCollider>(player, 1, 6, false);
        player.AddComponent<Rigidbody>();
        // The camera is the player's child at zero offset, so it moves with the player.
        GameObject camera = Obj("Main Camera", player);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        PlayerScript ps = player.AddComponent<PlayerScript>();
        (ps.walkSpeed, ps.runSpeed, ps.maxStamina, ps.staminaRate) = (10f, 16f, 100f, 10f);
        ps.staminaBar = Obj("StaminaBar").AddComponent<Slider>();
        ps.jumpRopeScreen = Obj("JumpRopeScreen", active: false);
        // The alarm source sits far from the start room, at (-100, 8), with a 30-second clip.
        ps.Alarm = Obj("Alarm", x: -100, z: 8).AddComponent<AudioSource>();
        ps.Alarm.clip = Clip("Alarm", 30f);

        GameObject controller = Obj("GameController");
        controller.AddComponent<AudioSource>();
        controller.AddComponent<CursorControllerScript>();
        controller.AddComponent<GameControllerScript>();
        controller.AddComponent<CustomModeChecker>();
        controller.AddComponent<CharacterSpawnChanceScript>();
        CharacterPoster posters = controller.AddComponent<CharacterPoster>();
        for (int i = 0; i < 29; i++)
        {
            // The 29 poster walls line the start room's west side at x = -11, with z from -14 to
            // 14; the Wall array must hold 29 or more slots.
            posters.Wall[i] = Obj("PosterWall" + i, x: -11, z: i - 14).AddComponent<MeshRenderer>();
        }
        TEXEControllerScript texeController = Obj("TEXEController").AddComponent<TEXEControllerScript>();
        texeController.RequiredToSpawn = 3;

        // Fields named wanderTarget, WanderTarget or AITransform get this object through
        // Scenes.Place.
        AILocationSelectorScript selector = Obj("AILocationSelector").AddComponent<AILocationSelectorScript>();
        selector.hallwayLocation = Points("Hallway", 8, 70);
        selector.newLocation = Points("Room", 6, 40);
        // Hallway targets ring the origin at radius 70 and room targets at radius 40; labyrinth
        // targets sit at radius 20 around (200, 200), inside its walls.
        selector.labyrinthLocation = Points("Labyrinth", 4, 20, 200, 200);
        selector.TLMLocation = new[] { Obj("TallyMarksSpawn", x: 100).transform };

        // Events and their notice box.
        GameObject eventBox = Obj("EventBox", active: false);
        Obj("EventText", eventBox).AddComponent<Text>().gameObject.AddComponent<EventText>();
        GameObject flood = Obj("Flood", active: false);
        flood.AddComponent<MeshRenderer>().material = new Material { name = "Flood" };
        flood.AddComponent<Animator>();
        flood.AddComponent<FloodTextureScript>();
        GameObject nasty = Character("Mr. Nasty Guy", 0, -60, active: false);
        nasty.AddComponent<MrNastyGuyScript>();
        // Each event object's script type is the type of the same name in FogEvent's assembly, and
        // every one shares the single inactive EventBox.
        foreach (string name in new[] { "FogEvent", "FloodEvent", "PartyEvent", "HeadphonesEvent", "PlayerDeafEvent", "CallingMrNastyGuyEvent" })
        {
            GameObject e = Obj(name);
            e.AddComponent<AudioSource>();
            Component script = e.AddComponent(typeof(FogEvent).Assembly.GetType(name));
            script.GetType().GetField("EventBox").SetValue(script, eventBox);
        }
        // Found by name right after the loop above created it.
        FloodEvent floodEvent = Host.Find("FloodEvent").GetComponent<FloodEvent>();
        (floodEvent.Flood, floodEvent.Flooded) = (flood, flood.GetComponent<Animator>());
        Host.Find("CallingMrNastyGuyEvent").GetComponent<CallingMrNastyGuyEvent>().MrNastyGuy = nasty;
        PartyEvent party = Host.Find("PartyEvent").GetComponent<PartyEvent>();
        (party.EventStuff, party.Present) = (Obj("PartyStuff", x: 0, z: -50, active: false), Obj("Present", x: 0, z: -48, active: false));

        // The characters that are always in the school.
        Character("Baldi", 0, -40, active: false).AddComponent<BaldiScript>().IvyTeleportPlace = Obj("IvyTeleportPlace", x: -60, z: 56).transform;
        GameObject principal = Character("Principal of the Thing", 0, -45);
        // The principal and Gotta Sweep get solid colliders, unlike the other characters' trigger
        // boxes.
        principal.GetComponent<Collider>().isTrigger = false;
        principal.AddComponent<PrincipalScript>();
        GameObject sweep = Character("Gotta Sweep", 40, -40);
        sweep.GetComponent<Collider>().isTrigger = false;
        SweepScript sweeping = sweep.AddComponent<SweepScript>();
        (sweeping.waitTime, sweeping.activeTime) = (30f, 20f);
        Character("Playtime", -40, 0).AddComponent<PlaytimeScript>();
        Character("Arts and Crafters", 40, 0).AddComponent<CraftersScript>();
        Character("Wallace Garman", -40, -40).AddComponent<WallaceGarmanScript>();

        GameObject tutor = Obj("BaldiCount", z: 10);
        tutor.AddComponent<AudioSource>();
        tutor.AddComponent<Animator>();
        BaldiCountScript count = tutor.AddComponent<BaldiCountScript>();
        (count.TutorBaldi, count.CountBaldi) = (Obj("TutorBaldi", tutor), Obj("CountBaldi", tutor, active: false));
        Obj("The Annoucer").AddComponent<AudioSource>().gameObject.AddComponent<TheAnnoucerScript>();

        Character("ABM", 30, 30).AddComponent<ABMScript>();

        BillyScript billy = Character("Billy", -30, -30).AddComponent<BillyScript>();
        (billy.principal, billy.DetentionPlace) = (principal.transform, Obj("DetentionPlace", x: 0, z: -100).transform);

        GameObject chalklesRoom = Obj("ChalklesRoom", z: 100);
        // The room's 16-wide trigger spans z 92 to 108, so its door at z = 92 sits on the south
        // edge.
        Box<BoxCollider>(chalklesRoom, 16, 6, true);
        chalklesRoom.AddComponent<AudioSource>();
        chalklesRoom.AddComponent<Animator>();
        ChalklesScript chalkles = chalklesRoom.AddComponent<ChalklesScript>();
        chalkles.SpawnClip = Clip("ChalklesSpawn", 4f);
        (chalkles.Chlk, chalkles.SpawnChk) = (Obj("Chalkles", chalklesRoom, active: false), Obj("ChalklesSpawn", chalklesRoom));
        chalkles.Door = Obj("ChalklesDoor", z: 92).AddComponent<DoorScript>();

        DeliahDazzleScript deliah = Character("Delilah Dazzle", -40, 40).AddComponent<DeliahDazzleScript>();
        (deliah.NormalSprite, deliah.OtherSprite) = (Obj("DelilahNormal", deliah.gameObject), Obj("DelilahOther", deliah.gameObject, active: false));

        Obj("DoggosSprite", Character("Doggos", 20, -40)).AddComponent<Animator>().gameObject.AddComponent<DoggosWalkingSpriteScript>();

        GameObject frank = Character("Frank", 70, 0);
        frank.AddComponent<AudioQueueScript>();
        frank.AddComponent<FrankScript>().sprite = Obj("FrankSprite", frank);

        // Freek-a-Delka starts inside the labyrinth, 10 units north of the door gap.
        GameObject freeka = Character("Freek-a-Delka", 200, 180);
        freeka.AddComponent<FreekaDelkaScript>();
        Obj("FreekaDelkaSprite", freeka).AddComponent<Animator>().gameObject.AddComponent<FreekaDelkaSpriteScript>();

        IvyTomsonScript ivy = Character("Ivy Tomson", -60, 60).AddComponent<IvyTomsonScript>();
        ivy.speed = 20f;
        ivy.playerPosPlace = Obj("IvyPlayerPlace", x: -60, z: 64).transform;
        // A Label with no parent is a root; the timer text starts hidden.
        ivy.timerText = Label("IvyTimerText", null);
        ivy.timerText.gameObject.SetActive(false);
        ivy.ivyDoor = Obj("IvyDoor", x: -60, z: 50).AddComponent<DoorScript>();
        ivy.StuckScreen = Obj("StuckScreen", active: false);

        JakcScript jakc = Character("Jakc", 60, 30).AddComponent<JakcScript>();
        jakc.speed = 20f;
        jakc.JakcAudio2 = Obj("JakcAudio2", jakc.gameObject).AddComponent<AudioSource>();

        JasperScript jasper = Character("Jasper", -100, 0).AddComponent<JasperScript>();
        jasper.DetentionDoor = Obj("DetentionDoor", x: 0, z: -95).AddComponent<DoorScript>();
        // Reuses the DetentionPlace made for Billy, so Billy and Jasper share one detention spot
        // near the detention door at z = -95.
        jasper.DetentionPos = Host.Find("DetentionPlace").transform;

        // Prefabs wait under an inactive holder; their copies are active, as in Unity.
        GameObject prefabs = Obj("Prefabs", active: false);
        LoganScript logan = Character("Logan", 30, -30).AddComponent<LoganScript>();
        logan.PuddlePrefab = Obj("Puddle", prefabs);
        (logan.WaterPlacePos, logan.sweepTransform) = (logan.transform, sweep.transform);

        MathChildScript mathChild = Character("MathChild", -30, 30).AddComponent<MathChildScript>();
        mathChild.LearningGame = Obj("LearningGame", prefabs);
        mathChild.LearningGame.AddComponent<MathGameScript>();

        MockingGuyScript mocking = Character("Mocking Guy", 0, 40).AddComponent<MockingGuyScript>();
        mocking.AntiHearingAudio = Obj("AntiHearingAudio", mocking.gameObject).AddComponent<AudioSource>();
        mocking.AntiHearingAudio.clip = Clip("Muffle", 30f);

        GameObject mix = Character("Mr Mix", 0, -70);
        mix.AddComponent<AudioQueueScript>();
        MrMixScript mrMix = mix.AddComponent<MrMixScript>();
        // solutions gets food1 to food22, so the array needs 22 or more slots.
        for (int i = 0; i < 22; i++) mrMix.solutions[i] = "food" + (i + 1);
        // The answer field starts inactive, yet the type action still reaches it, since Find falls
        // back to inactive objects.
        mrMix.PlayerInputAnswerThing = Obj("MrMixAnswer", active: false);
        mrMix.PlayerInputAnswerThing.AddComponent<InputField>();
        (mrMix.CauldronPos, mrMix.AngryMusic) = (Obj("Cauldron", x: 20, z: -70).transform, Obj("MrMixAngryMusic", active: false));

        MrNiceGuyScript niceGuy = Character("Mr Nice Guy", -70, 0).AddComponent<MrNiceGuyScript>();
        niceGuy.sinsCounterText = Label("SinsText", null);

        GameObject noir = Character("Noir Baldi", 0, 70);
        NoirBaldiScript noirBaldi = noir.AddComponent<NoirBaldiScript>();
        noirBaldi.Sprite = Obj("NoirBaldiSprite", noir);
        noirBaldi.NBSpriteImage = noirBaldi.Sprite.AddComponent<SpriteRenderer>();

        ParanoiaScript paranoia = Character("Paranoia", 40, 40).AddComponent<ParanoiaScript>();
        paranoia.MiniMap = Obj("MiniMap");

        GameObject phonty = Character("Phonty", 25, 25);
        PhontyScript phontyScript = phonty.AddComponent<PhontyScript>();
        // Phonty's screen, music sources, timer slider and sprites are all created here; the
        // screen starts hidden, and of the two sprites only the normal one starts active.
        phontyScript.PhontyTimeValue = 200f;
        phontyScript.PhontyScreen = Obj("PhontyScreen", active: false);
        phontyScript.PhontyScreen.AddComponent<Animator>();
        UIButton("WindButton", phontyScript.PhontyScreen);
        phontyScript.PhontyScreen.AddComponent<PhontyUIScreenScript>();
        phontyScript.MusicSource = Obj("PhontyMusic", phonty).AddComponent<AudioSource>();
        phontyScript.MusicSource.clip = Clip("PhontyMusic", 10f);
        phontyScript.AngryMusicSource = Obj("PhontyAngryMusic", phonty).AddComponent<AudioSource>();
        phontyScript.AngryMusicSource.clip = Clip("PhontyAngryMusic", 10f);
        phontyScript.PhontyTime = Obj("PhontyTimeSlider").AddComponent<Slider>();
        phontyScript.PhontyNormal = Obj("PhontyNormal", phonty);
        phontyScript.PhontyNormal.AddComponent<SpriteRenderer>().gameObject.AddComponent<PhontySpriteScript>();
        phontyScript.PhontyAngry = Obj("PhontyAngry", phonty, active: false);
        phontyScript.PhontyAngry.AddComponent<SpriteRenderer>().gameObject.AddComponent<Animator>();
        phontyScript.PhontyAngry.AddComponent<PhontyAngrySpriteScript>();

        Character("SLB", -50, -20).AddComponent<SLBScript>().Frank = frank.transform;
        Character("SlappyMcBelterz", 50, 20).AddComponent<SlappyMcBelterzScript>();
        SnippyScissorsonScript snippy = Character("Snippy Scissorson", -50, 20).AddComponent<SnippyScissorsonScript>();
        // Playtime was created above, so the lookup by name finds it.
        snippy.playtimeTransform = Host.Find("Playtime").transform;

        // TEXE starts inactive and is handed to the TEXE controller, whose RequiredToSpawn was set
        // to 3.
        GameObject texe = Character("TEXE", 0, -70, active: false);
        texe.AddComponent<TEXEScript>().TEXEAudio2 = Obj("TEXEAudio2", texe).AddComponent<AudioSource>();
        texeController.TEXE = texe;
        GameObject destablizer = Obj("DemonicDestablizer", x: -30, z: 30);
        Box<BoxCollider>(destablizer, 1, 1, true);
        destablizer.AddComponent<TheDemonicDestablizerScript>();

        (deliah.FrankT, deliah.Sweep, deliah.JasperT) = (frank.transform, sweep.transform, jasper.transform);

        Character("TallymarksUndersim", 100, 0).AddComponent<TallyMarksUndersim>();
        // The 20-wide classroom trigger is centred at (100, 0), the same spot as the
        // TallyMarksSpawn target.
        GameObject classroom = Obj("TallyMarksClassroom", x: 100);
        Box<BoxCollider>(classroom, 20, 6, true);
        classroom.AddComponent<TallyMarks_Trigger>();

        GameObject test = Obj("The Test", x: 0, z: 70);
        Box<BoxCollider>(test, 2, 2, true);
        test.AddComponent<AudioSource>();
        test.AddComponent<Animator>();
        TheTestScript theTest = test.AddComponent<TheTestScript>();
        (theTest.Loop, theTest.Body) = (Obj("TheTestLoop", test), Obj("TheTestBody", test));
        theTest.TheTestRenderer = theTest.Body.AddComponent<SpriteRenderer>();
        theTest.Body.AddComponent<TheTestSpriteScript>();
        GameObject blindLoop = Obj("TheTestBlindLoop");
        blindLoop.AddComponent<AudioSource>();
        blindLoop.AddComponent<TheTestBlindLoop>();

        // The machines and doors of the start room.
        GameObject generator = Obj("PowerGenerator", x: 0, z: 8);
        Box<BoxCollider>(generator, 2, 4, false);
        generator.AddComponent<SpriteRenderer>();
        PGScript power = generator.AddComponent<PGScript>();
        power.PGTimer = 300f;
        // audioDevice1 is on the generator itself; audioDevice2 is a child holding a 5-second hum
        // that loops and starts playing at build.
        power.audioDevice1 = generator.AddComponent<AudioSource>();
        power.audioDevice2 = Obj("GeneratorHum", generator).AddComponent<AudioSource>();
        (power.audioDevice2.clip, power.audioDevice2.loop) = (Clip("GeneratorHum", 5f), true);
        power.audioDevice2.Play();
        // The seven torches start inactive; Torches needs seven or more slots.
        for (int i = 0; i < 7; i++) power.Torches[i] = Obj("Torch" + i, active: false);
        // The three machines stand at three of the room's corners (±8, ±8) with solid colliders;
        // only the PAH machine has a script.
        Box<BoxCollider>(Obj("PAHMachine", x: -8, z: 8), 2, 4, false).gameObject.AddComponent<PAHMachineScript>();
        Box<BoxCollider>(Obj("BSODAMachine", x: -8, z: -8), 2, 4, false);
        Box<BoxCollider>(Obj("ZestyMachine", x: 8, z: -8), 2, 4, false);

        RandomItemsSpawnScript items = Obj("RandomItems", x: 0, z: -8).AddComponent<RandomItemsSpawnScript>();
        // Nineteen inactive items sit under RandomItems; Items needs 19 or more slots.
        for (int i = 0; i < 19; i++) items.Items[i] = Obj("Item" + i, items.gameObject, active: false);

        GameObject elevator = Obj("Elevator", x: 50, z: -50);
        elevator.AddComponent<AudioSource>();
        elevator.AddComponent<Animator>();
        elevator.AddComponent<ElevateScript>();

        // The door stands in the labyrinth's south gap, at (200, 170).
        GameObject door = Obj("RUSTLabyrinthDoor", x: 200, z: 170);
        door.AddComponent<AudioSource>();
        RUSTLabyrinthDoor labyrinthDoor = door.AddComponent<RUSTLabyrinthDoor>();
        labyrinthDoor.openingDistance = 15f;
        labyrinthDoor.trigger = Box<MeshCollider>(Obj("DoorTrigger", door), 4, 4, true);
        labyrinthDoor.barrier = Box<MeshCollider>(Obj("Barrier", door), 4, 40, false);
        labyrinthDoor.invisibleBarrier = Box<MeshCollider>(Obj("InvisibleBarrier", door), 4, 40, false);
        // The barrier and invisible barrier are reset from the 4 by 40 by 4 that Box gave them to
        // 4 by 40 by 1, a thin panel as wide as the gap; the trigger keeps 4 by 4 by 4.
        labyrinthDoor.barrier.size = labyrinthDoor.invisibleBarrier.size = new Vector3(4, 40, 1);
        labyrinthDoor.inside = Obj("Inside", door).AddComponent<MeshRenderer>();
        labyrinthDoor.outside = Obj("Outside", door).AddComponent<MeshRenderer>();

        // The juice bottle stands outside the start room at (30, -10), with a 1-unit trigger box.
        GameObject bottle = Obj("JuiceBottle", x: 30, z: -10);
        Box<BoxCollider>(bottle, 1, 1, true);
        bottle.AddComponent<AudioSource>();
        bottle.AddComponent<JuiceBottleScript>();
    }
}
