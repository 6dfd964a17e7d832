/*
 * Plays the apple minigame, the end credits and the secret ending through the test host, driving
 * input with named actions and checking timers, counts, positions and scene changes. Player and
 * Apples look up their components on every access, so they always read from the scene that
 * Game.Start last loaded. Expected times are sums of the waits: the apple round releases its
 * chaser at 55 seconds, and the credits and the ending are timed against their own schedules.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MinigameTests
{
    static PlayerScriptAppleControl Player => Game.Get<PlayerScriptAppleControl>("Player");
    static AppleController Apples => Game.Get<AppleController>("GameController");

    [Fact]
    public void TimerCountsDownFrom55AndReleasesTheChaserAtZero()
    {
        Game.Start("AppleControlMinigame");
        // A 0.02 second wait lets the first frame write the timer text.
        Game.Do("wait 0.02");
        Assert.Equal("Timer:55", Game.Get<TMP_Text>("TimerText").text);
        Game.Do("wait 1");
        Assert.Equal("Timer:54", Game.Get<TMP_Text>("TimerText").text);
        // Total elapsed time here is 54.92 seconds, just before the release; 0.2 more brings it to
        // 55.12, when the timer reads 0 and the chaser has replaced the tutor.
        Game.Do("wait 53.9");
        Assert.False(Game.Active("Baldi"));
        Game.Do("wait 0.2");
        Assert.Equal("Timer:0", Game.Get<TMP_Text>("TimerText").text);
        Assert.True(Game.Active("Baldi"));
        Assert.False(Game.Active("TutorBaldi"));
        Assert.True(Game.Get<GCAppleController>("GameController").baldiActive);
    }

    [Fact]
    public void AnAppleCountsOnceWhenClickedWithinTenUnits()
    {
        Game.Start("AppleControlMinigame");
        // Standing by another apple, the first one in the row is still too far away.
        Game.Do("move Player 60 0 0", "wait 0.02", "click Pickup_Apple");
        Assert.Equal(0, Apples.Apples);
        // At x = 0 the first apple is within reach; once it is counted it is switched off, leaving
        // 42 of the 43 apples active.
        Game.Do("move Player 0 0 0", "wait 0.02", "click Pickup_Apple");
        Assert.Equal(1, Apples.Apples);
        Assert.Equal(42, System.Linq.Enumerable.Count(Host.All(), g => g.name == "Pickup_Apple" && g.activeInHierarchy));
    }

    [Fact]
    public void CollectingEveryAppleBeforeTheReleaseWins()
    {
        Game.Start("AppleControlMinigame");
        // The test steps the player 3 units along x for each apple, from 0 to 123; collecting 42
        // does not end the round, and the 43rd, at 126, loads the menu.
        for (int i = 0; i < 42; i++) Game.Do($"move Player {3 * i} 0 0", "wait 0.02", "click Pickup_Apple");
        Assert.Equal(42, Apples.Apples);
        Assert.Equal("AppleControlMinigame", Game.Scene);
        Game.Do("move Player 126 0 0", "wait 0.02", "click Pickup_Apple", "wait 0.05");
        Assert.Equal("MainMenu", Game.Scene);
    }

    [Fact]
    public void TheReleasedChaserComesToThePlayerInHisViewAndCatchesHim()
    {
        Game.Start("AppleControlMinigame");
        Game.Do("wait 55.1");
        // Just after the release the chaser's destination is the player's exact position, and the
        // test allows 5 more seconds for the catch, which returns to the menu.
        Assert.Equal(Game.At("Player"), Game.Get<UnityEngine.AI.NavMeshAgent>("Baldi").destination);
        Assert.Equal("AppleControlMinigame", Game.Scene);
        Assert.True(Game.Until(() => Game.Scene == "MainMenu", 5f));
    }

    [Fact]
    public void PlayerWalksRunsOnStaminaAndTheCameraFollows()
    {
        Game.Start("AppleControlMinigame");
        // Walking forward for 1 second covers about 10 units and uses no stamina.
        Game.Do("axis Forward 1", "wait 1");
        Assert.InRange(Game.At("Player").z, 9.5f, 10.5f);
        Assert.Equal(100f, Game.Get<Slider>("StaminaBar").value);
        // Running with strafe for 1 second moves about 10 units on each axis, drains about 10
        // stamina and sets guiltType to running.
        Game.Do("axis Strafe 1", "axis Run 1", "wait 1");
        Assert.InRange(Game.At("Player").z, 19f, 22f);
        Assert.InRange(Game.At("Player").x, 10f, 12f);
        Assert.InRange(Game.Get<Slider>("StaminaBar").value, 89f, 91f);
        Assert.Equal("running", Player.guiltType);
        Assert.InRange(Player.guilt, 0f, 0.1f);
        Assert.Equal(Game.At("Player"), Game.At("Main Camera"));

        // Look Behind turns the camera to 180 degrees, checked to two decimal places.
        Game.Do("axis Look Behind 1", "wait 0.1");
        Assert.Equal(180f, Host.Find("Main Camera").transform.eulerAngles.y, 2);
        // Releasing every axis turns the camera back to 0, refills stamina from about 90 to at
        // least 98 within a second, and brings guilt down to 0 or below.
        Game.Do("axis Look Behind 0", "axis Forward 0", "axis Strafe 0", "axis Run 0", "wait 1");
        Assert.Equal(0f, Host.Find("Main Camera").transform.eulerAngles.y, 2);
        Assert.InRange(Game.Get<Slider>("StaminaBar").value, 98f, 100.5f);
        Assert.True(Player.guilt <= 0f);
    }

    [Fact]
    public void CreditsTurnAPageEverySevenSecondsUpToFiveAndPauseLeaves()
    {
        Game.Start("EndCredits");
        var credits = Game.Get<EndCreditsText>("EndCredits");
        Game.Do("wait 0.1");
        Assert.True(Game.Active("Slide1"));
        // A page turns every 7 seconds, so at 7.1 seconds page 2 shows; at 37.1 seconds the count
        // would already be 6, so page 5 shows the pages stop there.
        Game.Do("wait 7");
        Assert.Equal(2f, credits.page);
        Assert.True(Game.Active("Slide2") && !Game.Active("Slide1"));
        Game.Do("wait 30");
        Assert.Equal(5f, credits.page);
        Assert.True(Game.Active("Slide5") && !Game.Active("Slide4"));
        // The Pause key leaves for the menu at once.
        Game.Do("key Pause");
        Assert.Equal("MainMenu", Game.Scene);
    }

    [Fact]
    public void SecretEndingPlaysMusicThenTwoPagesOnKeysButNotEscape()
    {
        Game.Start("SecretEnding");
        var ending = Game.Get<SecretEndingScript>("SecretEnding");
        // The music must start between 0.9 and 1.1 seconds.
        Game.Do("wait 0.9");
        Assert.False(Game.Active("Music"));
        Game.Do("wait 0.2");
        Assert.True(Game.Active("Music"));
        // A space press at 1.1 seconds leaves the page at 0; two seconds later the first speaker's
        // name and face show, and escape then moves to page 1.
        Game.Do("key space");
        Assert.Equal(0f, ending.page);
        Game.Do("wait 2");
        Assert.Equal("Alice", ending.NameText.text);
        Assert.True(Game.Active("CharacterFace"));
        Game.Do("key escape");
        Assert.Equal(1f, ending.page);
        Game.Do("key space");
        Assert.Equal(("Marzia V", ending.MarziaFace), (ending.NameText.text, ending.CurrentCharacterFace.sprite));
        // Return ends the conversation: it hides the face and the music and clears the text.
        Game.Do("key return", "wait 0.1");
        Assert.False(Game.Active("CharacterFace") || Game.Active("Music"));
        Assert.Equal("", ending.ConversationText.text);
        // The scene stays for at least 1.8 seconds after return and has switched to the menu 2
        // seconds after it.
        Game.Do("wait 1.8");
        Assert.Equal("SecretEnding", Game.Scene);
        Game.Do("wait 0.2");
        Assert.Equal("MainMenu", Game.Scene);
    }
}
