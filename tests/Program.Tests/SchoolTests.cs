/*
 * Drives the School scene through game time and simulated input to check its timed events, the
 * tutor count, the power generator, items, the elevator, the labyrinth door and juice bottles.
 * Most tests start the scene, turn off characters they don't need, wait set numbers of seconds,
 * then assert on component fields, animator flags, audio and render settings. StartEvent and
 * EndEvent split one event's lifecycle between them: the first runs an event up to its start and
 * returns it, and the second runs it out and checks every event's next wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SchoolTests
{
    /// <summary>
    /// Each name here is used both as a game object name and as a component type name by Event, so
    /// the two must match.
    /// </summary>
    static readonly string[] Events = { "FogEvent", "FloodEvent", "PartyEvent", "HeadphonesEvent", "PlayerDeafEvent", "CallingMrNastyGuyEvent" };

    /// <summary>
    /// Finds the object with the given name and returns its component whose type has that same
    /// name, taken from the assembly holding FogEvent. The dynamic result lets callers read fields
    /// such as waitTime and started on any event type.
    /// </summary>
    static dynamic Event(string name) => Host.Find(name).GetComponent(typeof(FogEvent).Assembly.GetType(name));

    /// <summary>Runs the named event alone up to its start: bell, paused with the game by the Pause button, then 3 s lead-in.</summary>
    static dynamic StartEvent(string name, bool spoopMode = false)
    {
        Game.Start("School");
        if (spoopMode) Game.Get<GameControllerScript>("GameController").ActivateSpoopMode();
        Game.Off("Phonty");
        Game.OnlyEvent(name);
        dynamic e = Event(name);
        // Stops 0.2 s before the event comes due, so it must not have started; the next 0.4 s
        // crosses the due time and must have played the bell.
        Host.Wait((float)e.waitTime - 0.2f);
        Assert.False((bool)e.started);
        Host.Wait(0.4f);
        AudioSource audio = e.audioDevice;
        Assert.Equal(e.EventBell, audio.lastPlayed);
        // Pausing must stop the event's audio and set the global listener pause. Resuming must
        // restart the audio without starting the event.
        Game.Do("key Pause", "wait 0.1");
        Assert.False(audio.isPlaying);
        Assert.True(AudioListener.pause);
        Game.Do("key Pause", "wait 0.1");
        Assert.True(audio.isPlaying);
        Assert.False((bool)e.started);
        // After a further 2.9 s the event must have started and the event box must be shown.
        Host.Wait(2.9f);
        Assert.True((bool)e.started);
        Assert.True(Game.Active("EventBox"));
        return e;
    }

    /// <summary>Runs the started event to its end and checks that every wait was rolled again.</summary>
    static void EndEvent(dynamic e)
    {
        // The event box must be gone within 5 s of the start, before the event itself ends after
        // ActiveTime.
        Host.Wait(5f);
        Assert.False(Game.Active("EventBox"));
        Host.Wait((float)e.ActiveTime + 0.1f);
        Assert.False((bool)e.started);
        // Checks every event, not just the one that ran, so each wait must lie between 79.8 and
        // 140 s afterwards.
        Assert.All(Events, name => Assert.InRange((float)Event(name).waitTime, 79.8f, 140f));
    }

    [Fact]
    public void FogFadesInWithMusicAndOutAgain()
    {
        var fog = (FogEvent)StartEvent("FogEvent");
        Assert.Equal("Baldi's fog machine malfunctioned again! Ack! Hack!", Game.Get<Text>("EventText").text);
        Assert.True(fog.audMan.isPlaying);
        Assert.Equal(fog.music, fog.audMan.clip);
        // After 2.5 s of fade-in the fog must be on at density 0.05. The second 2.5 s wait after
        // EndEvent gives the fade-out time to switch the fog off.
        Host.Wait(2.5f);
        Assert.True(RenderSettings.fog);
        Assert.Equal(0.05f, RenderSettings.fogDensity);
        EndEvent(fog);
        Assert.False(fog.audMan.isPlaying);
        Host.Wait(2.5f);
        Assert.False(RenderSettings.fog);
    }

    [Fact]
    public void FloodRisesLoopsAndDrains()
    {
        var flood = (FloodEvent)StartEvent("FloodEvent");
        Assert.True(Game.Active("Flood"));
        Assert.True(flood.Flooded.GetBool("FloodRise"));
        Assert.Equal(flood.FloodIntro, flood.audioDevice.clip);
        // A pause and resume during the intro lets the intro play on.
        Game.Do("key Pause", "wait 0.1", "key Pause", "wait 0.1");
        Assert.Equal((flood.FloodIntro, true), (flood.audioDevice.clip, flood.audioDevice.isPlaying));
        // After 1.5 s the intro has handed over to the looping clip.
        Host.Wait(1.5f);
        Assert.Equal((flood.FloodLoop, true), (flood.audioDevice.clip, flood.audioDevice.loop));
        // The flood texture scrolls upward at 0.05 per second of game time, compared to three
        // decimal places; at Time.time 120 the y offset must be 6.0.
        Assert.Equal(Time.time * 0.05f, Game.Get<MeshRenderer>("Flood").material.GetTextureOffset("_MainTex").y, 3);
        EndEvent(flood);
        // Ending swaps in the outro clip and the drain animation, and the flood object is off 5 s
        // later.
        Assert.Equal(flood.FloodOutro, flood.audioDevice.clip);
        Assert.True(flood.Flooded.GetBool("FloodDrain"));
        Host.Wait(5f);
        Assert.False(Game.Active("Flood"));
    }

    [Fact]
    public void PartySendsTheCharactersToTheirStandPlaces()
    {
        var party = (PartyEvent)StartEvent("PartyEvent");
        Assert.True(Game.Active("PartyStuff") && Game.Active("Present"));
        // Gathers the positions of every object whose name ends in StandPlace. Each listed
        // character's navigation target must be one of them, with no particular pairing required.
        var places = Host.All().Where(g => g.name.EndsWith("StandPlace")).Select(g => g.transform.position).ToList();
        foreach (string who in new[] { "Principal of the Thing", "Gotta Sweep", "Playtime", "Arts and Crafters", "Billy", "ABM", "Mocking Guy", "Logan", "SLB" })
        {
            Assert.Contains(Game.Get<UnityEngine.AI.NavMeshAgent>(who).destination, places);
        }
        EndEvent(party);
        Assert.False(Game.Active("PartyStuff"));
    }

    [Fact]
    public void HeadphonesKeepBaldiFromHearing()
    {
        // Runs with spoop mode on. The event must set Baldi's HeadphonesOn flag and the notice
        // text, and clear the flag when it ends.
        var headphones = (HeadphonesEvent)StartEvent("HeadphonesEvent", spoopMode: true);
        var baldi = Game.Get<BaldiScript>("Baldi");
        Assert.True(baldi.HeadphonesOn);
        Assert.StartsWith("Baldi and Principal are now wearing Headphones.", Game.Get<Text>("EventText").text);
        EndEvent(headphones);
        Assert.False(baldi.HeadphonesOn);
    }

    [Fact]
    public void PlayerDeafMutesEverySoundUntilItEnds()
    {
        var deaf = (PlayerDeafEvent)StartEvent("PlayerDeafEvent");
        // Every audio source in the scene must be at volume 0 while the event runs and back to
        // exactly 1 afterwards.
        Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(0f, a.volume));
        EndEvent(deaf);
        Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(1f, a.volume));
    }

    [Fact]
    public void CallingMrNastyGuyBringsHimToAHallway()
    {
        var call = (CallingMrNastyGuyEvent)StartEvent("CallingMrNastyGuyEvent");
        Assert.True(Game.Active("Mr. Nasty Guy"));
        // Mr. Nasty Guy must stand exactly one unit above one of the selector's hallway locations.
        Assert.Contains(Host.Find("Mr. Nasty Guy").transform.position, Game.Get<AILocationSelectorScript>("AILocationSelector").hallwayLocation.Select(h => h.position + Vector3.up));
        EndEvent(call);
        Assert.False(Game.Active("Mr. Nasty Guy"));
    }

    [Fact]
    public void OneEventAtATimeFreezesTheOthersWaits()
    {
        Game.Start("School");
        Game.Off("Phonty");
        // Waits until 0.1 s past the earliest wait, so the first event to come due has fired.
        Host.Wait(Events.Min(e => (float)Event(e).waitTime) + 0.1f);
        // Single fails the test unless exactly one event's field named after it plus Active, such
        // as FogEventActive, is true.
        string running = Events.Single(e => (bool)Event(e).GetType().GetField(e + "Active").GetValue(Event(e)));
        // Snapshots every wait and requires all of them unchanged 10 s later, so no countdown
        // moves while an event is active.
        float[] waits = Events.Select(e => (float)Event(e).waitTime).ToArray();
        Host.Wait(10f);
        Assert.Equal(waits, Events.Select(e => (float)Event(e).waitTime).ToArray());
    }

    [Fact]
    public void TutorCountsTenThenReadyOrNotThenSpoopMode()
    {
        Game.Start("School");
        var count = Game.Get<BaldiCountScript>("BaldiCount");
        // Nineteen seconds into the count, the counting Baldi has replaced the tutor and the count
        // clip at index 8 has played. The ready-or-not clip follows 3.5 s later, and spoop mode
        // starts only within the next 1.5 s.
        count.StartCount();
        Host.Wait(19f);
        Assert.True(Game.Active("CountBaldi"));
        Assert.False(Game.Active("TutorBaldi"));
        Assert.Equal(count.aud_Count[8], Game.Get<AudioSource>("BaldiCount").lastPlayed);
        Host.Wait(3.5f);
        Assert.Equal(count.audReadyOrNot, Game.Get<AudioSource>("BaldiCount").lastPlayed);
        Assert.False(Game.Get<GameControllerScript>("GameController").spoopMode);
        Host.Wait(1.5f);
        Assert.True(Game.Get<GameControllerScript>("GameController").spoopMode);
        Assert.True(Game.Active("Baldi"));
    }

    [Fact]
    public void GeneratorDrainsPowersDownAndRechargesOnANearClick()
    {
        Game.Start("School");
        Game.NoCharacters();
        var power = Game.Get<PGScript>("PowerGenerator");
        var sprite = Game.Get<SpriteRenderer>("PowerGenerator");
        // At 25 s the sprite has moved to frame 1. At 297 s the generator has powered down on
        // frame 14, with every torch lit and black ambient light.
        Host.Wait(25f);
        Assert.Equal(power.PGSprites[1], sprite.sprite);
        Host.Wait(272f);
        Assert.True(power.PoweredDown);
        Assert.Equal(power.PGSprites[14], sprite.sprite);
        Assert.True(power.Torches.All(t => t.activeSelf));
        Assert.Equal(Color.black, RenderSettings.ambientLight);

        // A click from (0, 0, -10) must not recharge it, and neither must a click between two
        // Pause presses, even after moving to the origin. Only the third click, unpaused, resets
        // the timer to just under 300 s, puts the torches out and restores white ambient light.
        Game.Do("move Player 0 0 -10", "click PowerGenerator");
        Game.Do("key Pause", "move Player 0 0 0", "click PowerGenerator", "key Pause");
        Assert.True(power.PoweredDown);
        Game.Do("click PowerGenerator");
        Assert.False(power.PoweredDown);
        Assert.InRange(power.PGTimer, 299f, 300f);
        Assert.True(power.Torches.All(t => !t.activeSelf));
        Assert.Equal(Color.white, RenderSettings.ambientLight);
    }

    [Fact]
    public void PahMachineGivesItem18Or19OnlyWithinTenUnits()
    {
        Game.Start("School");
        Game.NoCharacters();
        var gc = Game.Get<GameControllerScript>("GameController");
        // Clicked from the start position, the machine must leave the first slot at 0. After
        // moving to (-4, 0, 4), a click must give item 18 or 19.
        Game.Do("click PAHMachine");
        Assert.Equal(0, gc.item[0]);
        Game.Do("move Player -4 0 4", "click PAHMachine");
        Assert.Contains(gc.item[0], new[] { 18, 19 });
    }

    [Fact]
    public void OneRandomItemIsShown()
    {
        Game.Start("School");
        var items = Game.Get<RandomItemsSpawnScript>("RandomItems");
        // Indices 0 to 18 are checked, and the active ones must be exactly the single index stored
        // in id.
        Assert.Equal(new[] { items.id }, Enumerable.Range(0, 19).Where(i => items.Items[i].activeSelf));
    }

    [Fact]
    public void ElevatorOpensOnceInFinaleMode()
    {
        Game.Start("School");
        var elevator = Game.Get<ElevateScript>("Elevator");
        // One second in, without finale mode, the elevator stays shut. Once finaleMode is set it
        // must open, play its open clip and mark OpenSoundPlayed within 0.2 s; ElvClose then plays
        // the close clip.
        Host.Wait(1f);
        Assert.False(elevator.Elevate.GetBool("ElvOpen"));
        Game.Get<GameControllerScript>("GameController").finaleMode = true;
        Host.Wait(0.2f);
        Assert.True(elevator.OpenSoundPlayed);
        Assert.True(elevator.Elevate.GetBool("ElvOpen"));
        Assert.Equal(elevator.aud_ElvOpen, elevator.audioDevice.lastPlayed);
        elevator.ElvClose();
        Assert.Equal(elevator.aud_ElvClose, elevator.audioDevice.lastPlayed);
    }

    [Fact]
    public void LabyrinthDoorOpensOnlyWhenUnlockedAndClosesAfterThreeSeconds()
    {
        Game.Start("School");
        Game.NoCharacters();
        var door = Game.Get<RUSTLabyrinthDoor>("RUSTLabyrinthDoor");
        // Clicked while still locked, the door stays shut.
        Game.Do("move Player 200 0 160", "click DoorTrigger");
        Assert.False(door.bDoorOpen);
        door.UnlockDoor();
        // Once unlocked, a click opens it, disables the barrier, shows the open material inside
        // and plays the open clip. After 3.1 s it has closed, re-enabled the barrier, shown the
        // closed material outside and played the close clip.
        Game.Do("click DoorTrigger");
        Assert.True(door.bDoorOpen);
        Assert.False(door.barrier.enabled);
        Assert.Equal(door.open, door.inside.sharedMaterial);
        Assert.Equal(door.doorOpen, Game.Get<AudioSource>("RUSTLabyrinthDoor").lastPlayed);
        Host.Wait(3.1f);
        Assert.False(door.bDoorOpen);
        Assert.True(door.barrier.enabled);
        Assert.Equal(door.closed, door.outside.sharedMaterial);

        Assert.Equal(door.doorClose, Game.Get<AudioSource>("RUSTLabyrinthDoor").lastPlayed);

        // Silenced, it opens and closes four times without a sound, then sounds again.
        door.SilenceDoor();
        // Each silenced cycle opens the door, yet the last clip stays the earlier close clip, so
        // none of the four cycles makes a sound. The fifth open plays the open clip again.
        for (int i = 0; i < 4; i++)
        {
            Game.Do("click DoorTrigger");
            Assert.True(door.bDoorOpen);
            Assert.Equal(door.doorClose, Game.Get<AudioSource>("RUSTLabyrinthDoor").lastPlayed);
            Game.Do("wait 3.1");
        }
        Game.Do("click DoorTrigger");
        Assert.Equal(door.doorOpen, Game.Get<AudioSource>("RUSTLabyrinthDoor").lastPlayed);
    }

    [Fact]
    public void JuiceBottleBreaksOnSlappyBaldiAndWallsButNotOnOthers()
    {
        Game.Start("School");
        var gc = Game.Get<GameControllerScript>("GameController");
        gc.ActivateSpoopMode();
        GameObject thrown = Host.Find("JuiceBottle");
        // The scene's own bottle is turned off and used as a template. Each copy is placed at a
        // target's position and left active for 0.05 s.
        thrown.SetActive(false);
        foreach (string target in new[] { "Frank", "SlappyMcBelterz", "Baldi", "Wall" })
        {
            GameObject bottle = Object.Instantiate(thrown, Host.Find(target).transform.position, Quaternion.identity);
            bottle.SetActive(true);
            Host.Wait(0.05f);
            // The copy must be destroyed at every target but Frank, where it must still exist.
            Assert.Equal(target != "Frank", !Host.All().Contains(bottle));
        }
        // Breaking also plays the glass sound and leaves SlappyMcBelterz's speedCool between 49
        // and 80. It also covers Baldi in juice for less than 10 s.
        Assert.Equal(gc.aud_GlassBreak, gc.audioDevice.lastPlayed);
        Assert.InRange(Game.Get<SlappyMcBelterzScript>("SlappyMcBelterz").speedCool, 49f, 80f);
        Assert.True(Game.Get<BaldiScript>("Baldi").CoveredInJuice);
        Host.Wait(10f);
        Assert.False(Game.Get<BaldiScript>("Baldi").CoveredInJuice);
    }
}
