/*
 * Drives the main menu through Game and Host by clicking and hovering named objects, then checks
 * scene changes, saved PlayerPrefs, UI text and the spawn chances the School scene rolls. Every
 * test calls Game.Start first, which clears PlayerPrefs, so any value a test expects to be read
 * back is set or saved after that call. The toggle helpers find the custom-mode switches by
 * reflection instead of a fixed list, so the counts 29 and 28 below depend on how many OnOffScript
 * types the game assembly holds. Short waits follow clicks whose effects are read only after some
 * frames have run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    /// <summary>
    /// Each type named like PTOnOffScript yields the name PTOnOff, which the tests use as the scene
    /// object's name, the PlayerPrefs key, the object holding the toggle's Text and the parent of
    /// its On and Off buttons.
    /// </summary>
    static readonly string[] Toggles = typeof(PTOnOffScript).Assembly.GetTypes()
        .Where(t => t.Name.EndsWith("OnOffScript")).Select(t => t.Name.Replace("Script", "")).ToArray();

    /// <summary>
    /// Uses dynamic because each toggle has its own script type, and the tests only rely on each
    /// having a DifficultySet member readable as a float; the type is looked up by name in the game
    /// assembly.
    /// </summary>
    static float Toggle(string prefix) => ((dynamic)Host.Find(prefix).GetComponent(typeof(PTOnOffScript).Assembly.GetType(prefix + "Script"))).DifficultySet;

    /// <summary>
    /// A toggle counts as on only when its value is exactly 1, and the names are sorted so the
    /// result can be compared item by item with a sorted preset.
    /// </summary>
    static string[] OnToggles() => Toggles.Where(t => Toggle(t) == 1f).OrderBy(t => t).ToArray();

    [Fact]
    public void FreeRunIsSavedAndTheSchoolHoldsSixCharactersHigh()
    {
        // The gamemode is saved and the canvases are swapped at the moment of the click, before
        // the scene changes; School is active 0.1 seconds later.
        Game.Start("MainMenu");
        Game.Get<Button>("Free Run").onClick.Invoke();
        Assert.Equal("FreeRun", PlayerPrefs.GetString("CurrentGamemode"));
        Assert.False(Game.Active("MainCanvas"));
        Assert.True(Game.Active("LoadingScreen"));
        Game.Do("wait 0.1");
        Assert.Equal("School", Game.Scene);
        Game.Do("wait 0.5");

        Assert.Equal("FreeRun", Game.Get<GameControllerScript>("GameController").Gamemode);
        var chance = Game.Get<CharacterSpawnChanceScript>("GameController");
        // In free run each of these six chances must fall between 6 and 10 inclusive.
        foreach (float held in new[] { chance.TEXESpawnChance, chance.PhontySpawnChance, chance.JakcSpawnChance, chance.MrNiceGuySpawnChance, chance.MrMixSpawnChance, chance.DoggosSpawnChance })
        {
            Assert.InRange(held, 6f, 10f);
        }
    }

    [Fact]
    public void CustomButtonOpensTheScreenAndStopsTheMusic()
    {
        Game.Start("MainMenu");
        Assert.True(Game.Get<AudioSource>("BAL_Mainmenu").isPlaying);
        Game.Do("click CustomButton");
        Assert.True(Game.Active("CustomModeScreen"));
        // Opening custom mode must silence both menu tracks, not just the one that was playing.
        Assert.False(Game.Get<AudioSource>("BAL_Mainmenu").isPlaying);
        Assert.False(Game.Get<AudioSource>("mus_Intro").isPlaying);
    }

    [Fact]
    public void EveryToggleStepsWithinOffAndOnAndIsReadBackOnTheNextLoad()
    {
        Game.Start("MainMenu");
        Game.Do("click CustomButton");
        Assert.Equal(29, Toggles.Length);
        foreach (string t in Toggles)
        {
            // Off once and then On twice must end at 1 from any starting value, so the second On
            // shows the value stops at the top instead of reaching 2.
            Game.Do($"click {t}/OffButton", $"click {t}/OnButton", $"click {t}/OnButton");
            Assert.Equal(1f, Toggle(t));
            Assert.Equal(("On", Color.green), (Game.Get<Text>(t).text, Game.Get<Text>(t).color));
            // The value is saved under the toggle's own name as soon as it changes.
            Assert.Equal(1f, PlayerPrefs.GetFloat(t));
        }
        // Pressing Off twice shows the value also stops at 0 instead of going below it.
        Game.Do("click PTOnOff/OffButton", "click PTOnOff/OffButton");
        Assert.Equal(0f, Toggle("PTOnOff"));
        Assert.Equal(("Off", Color.red), (Game.Get<Text>("PTOnOff").text, Game.Get<Text>("PTOnOff").color));

        // Host.Load is used instead of Game.Start so PlayerPrefs are kept; the new menu must read
        // the saved values back, leaving 28 of the 29 toggles at 1 and PTOnOff at 0.
        Host.Load("MainMenu");
        Game.Do("click CustomButton", "wait 0.1");
        Assert.Equal(0f, Toggle("PTOnOff"));
        Assert.Equal(28, OnToggles().Length);
    }

    [Fact]
    public void SpecialButtonsSetEveryToggleAndAnyOtherNameDoesNothing()
    {
        Game.Start("MainMenu");
        Game.Do("click CustomButton", "click AllOnButton", "wait 0.1");
        Assert.Equal(29, OnToggles().Length);
        Assert.All(Toggles, t => Assert.Equal("On", Game.Get<Text>(t).text));
        Game.Do("click AllOffButton", "wait 0.1");
        Assert.Empty(OnToggles());

        Game.Do("click RandomizeButton", "wait 0.1");
        Assert.All(Toggles, t => Assert.Contains(Toggle(t), new[] { 0f, 1f }));

        // After the rename, clicking the former all-on button after all off still leaves every
        // toggle at 0, so the handler acts on the clicked object's name and an unknown name
        // changes nothing.
        Host.Find("AllOnButton").name = "SomeButton";
        Game.Do("click AllOffButton", "click SomeButton", "wait 0.1");
        Assert.Empty(OnToggles());
    }

    [Fact]
    public void EachChallengeTurnsOnItsOwnCharacters()
    {
        // Each preset lists exactly the toggles its challenge leaves on; starting from all on
        // shows that a challenge also turns every other toggle off.
        var presets = new[]
        {
            "FrankOnOff JasperOnOff LoganOnOff MathChildOnOff MockingGuyOnOff TreyOnOff",
            "ABMOnOff MrMixOnOff MrNiceGuyOnOff SLBOnOff",
            "DoggosOnOff JakcOnOff MrMixOnOff MrNiceGuyOnOff PhontyOnOff TEXEOnOff TreyOnOff",
            "DoggosOnOff MrMixOnOff PhontyOnOff",
            "ABMOnOff ParanoiaOnOff SLBOnOff SlappyMcBelterzOnOff SnippyScissorsonOnOff TMUSOnOff",
        };
        Game.Start("MainMenu");
        Game.Do("click CustomButton", "click AllOnButton");
        for (int i = 0; i < 5; i++)
        {
            Game.Do($"click Challenge{i + 1}", "wait 0.1");
            // Both sides are sorted with the same default comparer, so the order in which a preset
            // lists its names does not matter.
            Assert.Equal(presets[i].Split(' ').OrderBy(t => t), OnToggles());
        }
    }

    [Fact]
    public void CustomGameRollsLowForTheCharactersOnAndShowsTheirPosters()
    {
        Game.Start("MainMenu");
        Game.Do("click CustomButton", "click Challenge1", "wait 0.1", "click CustomModeStartButton");
        // Starting a custom game is saved as story mode with the MainMode gamemode and the
        // CustomMode flag set to True.
        Assert.Equal(("story", "MainMode", "True"), (PlayerPrefs.GetString("CurrentMode"), PlayerPrefs.GetString("CurrentGamemode"), PlayerPrefs.GetString("CustomMode")));
        Assert.Equal("School", Game.Scene);
        Game.Do("wait 0.5");

        var chance = Game.Get<CharacterSpawnChanceScript>("GameController");
        var posters = Game.Get<CharacterPoster>("GameController");
        var on = new[] { chance.FrankSpawnChance, chance.MathChildSpawnChance, chance.LoganSpawnChance, chance.JasperSpawnChance, chance.TreySpawnChance, chance.MockingGuySpawnChance };
        var off = new[] { chance.PlaytimeSpawnChance, chance.BullySpawnChance, chance.ArtsAndCraftersSpawnChance, chance.TEXESpawnChance, chance.TallymarksUndersimSpawnChance, chance.ThirtyOnePSpawnChance };
        // Characters left on by Challenge 1 must roll between 1 and 6, and characters switched off
        // between 7 and 10.
        Assert.All(on, c => Assert.InRange(c, 1f, 6f));
        Assert.All(off, c => Assert.InRange(c, 7f, 10f));
        // Under this preset the test expects wall 4 to show its poster and walls 0 and 28 to show
        // the blank material.
        Assert.Equal(posters.Poster[4], posters.Wall[4].material);
        Assert.Equal(posters.NoPoster, posters.Wall[0].material);
        Assert.Equal(posters.NoPoster, posters.Wall[28].material);
    }

    [Fact]
    public void TexeComesInMainModeAfterSpoopModeOnceEnoughNotebooksAreHeld()
    {
        Game.Start("MainMenu");
        Game.Do("click CustomButton", "click AllOffButton", "click TEXEOnOff/OnButton", "wait 0.1", "click CustomModeStartButton", "wait 0.5");
        var gc = Game.Get<GameControllerScript>("GameController");
        // Starting the count and waiting 26 seconds brings spoop mode, yet TEXE stays hidden;
        // raising the notebook count to 3 is enough for it to appear within 0.1 seconds.
        Game.Get<BaldiCountScript>("BaldiCount").StartCount();
        Game.Do("wait 26");
        Assert.True(gc.spoopMode);
        Assert.False(Game.Active("TEXE"));
        gc.notebooks = 3;
        Game.Do("wait 0.1");
        Assert.True(Game.Active("TEXE"));
    }

    [Fact]
    public void HoverTextsAndSpritesFollowTheHoveredButton()
    {
        Game.Start("MainMenu");
        // Set after Game.Start, which clears PlayerPrefs, and before the hover, so the
        // endless-mode text reads a high score of 7.
        PlayerPrefs.SetInt("HighBooks", 7);
        Text mode = Game.Get<Text>("ModeText");
        Image image = Game.Get<Image>("StoryButton");
        Sprite normal = image.sprite;
        Game.Do("hover StoryButton");
        Assert.StartsWith("Story Mode:", mode.text);
        Game.Do("hover EndlessButton");
        Assert.EndsWith("High Score: 7 Notebooks", mode.text);
        Game.Do("hover CustomButton");
        Assert.StartsWith("Custom Mode:", mode.text);
        Game.Do("hover MinigamesButton");
        Assert.StartsWith("Minigames Mode:", mode.text);
        Game.Do("unhover MinigamesButton");
        Assert.StartsWith("Hover on the images", mode.text);

        // Hovering swaps the button's sprite for OnOverImage, and unhovering restores the sprite
        // it had when the scene loaded.
        Game.Do("hover StoryButton");
        Assert.Equal(Game.Get<ButtonhoverScript>("StoryButton").OnOverImage, image.sprite);
        Game.Do("unhover StoryButton");
        Assert.Equal(normal, image.sprite);

        Game.Do("click MinigamesButton", "hover AppleControlMinigame");
        Assert.StartsWith("Apple Control:", Game.Get<Text>("MinigameText").text);
        Game.Do("unhover AppleControlMinigame");
        Assert.StartsWith("Hover on the images", Game.Get<Text>("MinigameText").text);
    }

    [Fact]
    public void MinigamesScreenOpensAndLoadsAppleControl()
    {
        Game.Start("MainMenu");
        Game.Do("click MinigamesButton");
        Assert.True(Game.Active("MinigamesScreen"));
        Assert.False(Game.Get<AudioSource>("BAL_Mainmenu").isPlaying);
        Game.Do("click AppleControlMinigame");
        Assert.Equal("AppleControlMinigame", Game.Scene);
    }

    [Fact]
    public void LoadingScreenShowsOneTipAndItsImage()
    {
        Game.Start("MainMenu");
        // Activating the loading screen directly makes it pick a tip without leaving the menu.
        Host.Find("LoadingScreen").SetActive(true);
        Game.Do("wait 0.1");
        var tip = Game.Get<RandomTipTextScript>("Tip");
        Assert.InRange(tip.TipChooser, 1f, 18f);
        Assert.StartsWith("Tip:", tip.LoadingText.text);
        // TipChooser is a float from 1 to 18, and only the LoadingScreen object whose number
        // equals it may be active; the other 17 must be off.
        for (int i = 1; i <= 18; i++)
        {
            Assert.Equal(i == tip.TipChooser, Game.Active("LoadingScreen" + i));
        }
    }

    [Fact]
    public void BlackIntroOverlayGoesAfterOnePointEightSeconds()
    {
        Game.Start("MainMenu");
        // The overlay is checked at 1.7 and 1.9 seconds, so it must disappear between those two
        // times.
        Game.Do("wait 1.7");
        Assert.True(Game.Active("BlackThing"));
        Game.Do("wait 0.2");
        Assert.False(Game.Active("BlackThing"));
    }
}
