/*
 * Checks each character of the School scene by running frames and reading back what its script,
 * nav agent, sprite, animator and AudioSource show. School opens the scene, passes the characters
 * a test uses to Game.NoCharacters and sets the event to "none". Time then moves through
 * Host.Wait, through Game.Until with a time limit, or through the scripted steps of Game.Do such
 * as "move", "axis", "type", "key", "click" and "wait". Helpers look objects up by name, so each
 * assertion names an object of the scene. Some tests pass a script's class name to DoesNotContain
 * on Game.Printed; since PlayerLoop logs a script's exceptions under its type name, this checks
 * that the script raised none.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CharacterTests
{
    static PlayerScript Player => Game.Get<PlayerScript>("Player");
    static GameControllerScript Gc => Game.Get<GameControllerScript>("GameController");
    static NavMeshAgent Agent(string who) => Game.Get<NavMeshAgent>(who);
    /// <summary>
    /// Play and PlayOneShot both set lastPlayed and Stop leaves it alone. Played therefore names
    /// the most recent clip a source started, even after that clip has ended, and a later clip
    /// hides an earlier one.
    /// </summary>
    static AudioClip Played(string who) => Game.Get<AudioSource>(who).lastPlayed;

    static void School(params string[] characters)
    {
        Game.Start("School");
        Game.NoCharacters(characters);
        Game.OnlyEvent("none");
    }

    [Fact]
    public void AbmWalksToTheAlarmAndTurnsItOff()
    {
        School("ABM");
        var abm = Game.Get<ABMScript>("ABM");
        Player.Alarm.Play();
        // A tenth of a second is all ABM gets to pick the alarm as his destination and start his
        // annoyed clip.
        Host.Wait(0.1f);
        Assert.Equal(Game.At("Alarm"), Agent("ABM").destination);
        Assert.Equal(abm.audAnnoyed, Played("ABM"));
        // The alarm must fall silent within 15 s with ABM 1 to 5 units from it, so he is expected
        // to walk up to it before turning it off.
        Assert.True(Game.Until(() => !Player.Alarm.isPlaying, 15f));
        Assert.InRange(Game.Distance("Alarm", "ABM"), 1f, 5f);
        Assert.Equal(abm.audTurnedOff, Played("ABM"));
    }

    [Fact]
    public void BillyCatchesTheAngryPrincipalAndSitsInDetention()
    {
        School("Billy", "Principal of the Thing");
        var billy = Game.Get<BillyScript>("Billy");
        var principal = Game.Get<PrincipalScript>("Principal of the Thing");
        // From z = -30, walking forward for 0.5 s should end near z = -25, about 10 units per
        // second, and that pace is not expected to anger the principal.
        Game.Do("move Player 0 0 -30", "axis Forward 1", "wait 0.5");
        Assert.InRange(Game.At("Player").z, -25.5f, -24.5f);
        Assert.False(principal.angry);
        // Running for 0.5 s takes the player from about -25 to about -17, some 16 units per
        // second, and the stamina bar is expected to read about 95 afterwards.
        Game.Do("axis Run 1", "wait 0.5", "axis Forward 0", "axis Run 0");
        Assert.InRange(Game.At("Player").z, -17.5f, -16.5f);
        Assert.InRange(Game.Get<UnityEngine.UI.Slider>("StaminaBar").value, 94.5f, 95.5f);
        Assert.True(principal.angry);
        Assert.Equal("running", Player.guiltType);
        Assert.True(billy.targeting);
        Assert.Equal(billy.Wink, billy.spriteR.sprite);
        // Billy's catch shows as the principal calming down within 10 s. Only x and z are compared
        // after it, because an agent's pivot stands baseOffset above the point it walks to.
        Assert.True(Game.Until(() => !principal.angry, 10f));
        Assert.InRange(billy.detentionTime, 14f, 15f);
        Assert.Equal((0f, -100f), (Game.At("Billy").x, Game.At("Billy").z));
        Assert.True(Agent("Billy").isStopped);
        // Running again in the principal's view angers him, but Billy sits out his detention.
        Game.Do("axis Forward 1", "axis Run 1", "wait 0.5", "axis Forward 0", "axis Run 0");
        Assert.True(principal.angry);
        // Five seconds is well inside the 14 to 15 s of detention seen above, so Billy is expected
        // not to have moved.
        Host.Wait(5f);
        Assert.Equal((0f, -100f), (Game.At("Billy").x, Game.At("Billy").z));
    }

    [Fact]
    public void ChalklesLocksTheDoorAndCallsBaldiAfterAStayInHisRoom()
    {
        School("Baldi");
        Gc.ActivateSpoopMode();
        var chalkles = Game.Get<ChalklesScript>("ChalklesRoom");
        // At z = 100 for 3 s the player is expected to set EnteredRoom. Stepping out to z = 80 and
        // back restarts the countdown at the spawn clip's length.
        Game.Do("move Player 0 0 100", "wait 3");
        Assert.True(chalkles.CHKAnim_.GetBool("EnteredRoom"));
        Game.Do("move Player 0 0 80", "wait 0.1");
        Assert.Equal(chalkles.SpawnClip.length, chalkles.TimeTillDemise);
        // After re-entry the door must lock between 4.9 and 5.1 s later, so the countdown from
        // TimeTillDemise has to end inside that window.
        Game.Do("move Player 0 0 100", "wait 4.9");
        Assert.False(chalkles.Door.bDoorLocked);
        Game.Do("wait 0.2");
        Assert.True(chalkles.Door.bDoorLocked);
        Assert.Equal(Game.At("Player"), Agent("Baldi").destination);
        Assert.True(Game.Active("Chalkles") && !Game.Active("ChalklesSpawn") && !chalkles.enabled);
    }

    [Fact]
    public void DelilahTakesOnlyTheShinyItems()
    {
        School("Delilah Dazzle");
        var delilah = Game.Get<DeliahDazzleScript>("Delilah Dazzle");
        Gc.CollectItem(3);
        Gc.CollectItem(5);
        Game.Near("Delilah Dazzle", 10, 0);
        Assert.True(Game.Until(() => delilah.WantsItem, 1f));
        // She walks onto the player, who stands still, where her sight ray hits nothing, and then walks on.
        Assert.DoesNotContain("DeliahDazzleScript", Game.Printed(() =>
        {
            Assert.True(Game.Until(() => Gc.item[0] == 0, 5f));
            Assert.True(Game.Until(() => Game.Distance("Delilah Dazzle", "Player") > 5f, 5f));
        }));
        // CollectItem put item 3 in slot 0 and item 5 in slot 1. Only slot 0 is expected to empty,
        // so she took item 3 and left item 5.
        Assert.Equal(new[] { 0, 5, 0, 0, 0 }, Gc.item);
        Assert.Equal(delilah.audTakeit, Played("Delilah Dazzle"));
        Assert.False(delilah.WantsItem);
    }

    [Fact]
    public void DelilahScaredBySnappedSweepRushesBackWithAGift()
    {
        School("Delilah Dazzle", "Gotta Sweep");
        var delilah = Game.Get<DeliahDazzleScript>("Delilah Dazzle");
        var sweep = Game.Get<SweepScript>("Gotta Sweep");
        (sweep.Snapped, sweep.BrokenTime) = (true, 20f);
        // Whether she sees the player in the frame her fright ends depends on the physics step, as in Unity.
        for (int tries = 0; tries < 6 && Gc.item[0] == 0; tries++)
        {
            // Each try puts her 10 units along x from the snapped Sweep, which is expected to
            // scare her within 0.1 s. The loop ends once slot 0 holds her gift, or after six
            // tries.
            Game.Do($"move Delilah Dazzle {Game.At("Gotta Sweep").x + 10} 0 {Game.At("Gotta Sweep").z}", "wait 0.1");
            Assert.True(delilah.Scared);
            Assert.Equal(delilah.DelilahScared, delilah.spriteR.sprite);
            Game.Near("Delilah Dazzle", 0, 10);
            Assert.True(Game.Until(() => !delilah.Scared, 8f));
        }
        // The gift may be any of items 13, 15 or 16.
        Assert.Contains(Gc.item[0], new[] { 13, 15, 16 });
        Assert.Equal(delilah.audTakethis, Played("Delilah Dazzle"));
    }

    [Fact]
    public void DoggosFaceTheCamera()
    {
        School("Doggos");
        var anim = Game.Get<Animator>("DoggosSprite");
        Game.Near("Doggos", 0, 10);
        Host.Wait(0.1f);
        Assert.True(anim.GetBool("DoggosWalkingFront"));
        // With the player moved to the other side of Doggos, the front-walking bool is expected to
        // clear and the back bool to be set within 0.1 s.
        Game.Near("Doggos", 0, -10);
        Host.Wait(0.1f);
        Assert.True(anim.GetBool("DoggosBack"));
        Assert.False(anim.GetBool("DoggosWalkingFront"));
    }

    [Fact]
    public void FrankLaughsAtAClosePlayerThenRespawnsAway()
    {
        School("Frank");
        var frank = Game.Get<FrankScript>("Frank");
        Game.Near("Frank", 5, 0);
        Host.Wait(0.1f);
        Assert.True(frank.ready);
        Assert.Equal(frank.laughing, frank.spriteR.sprite);
        Assert.Equal(frank.BOO, Played("Frank"));
        // Laugh and Taunt wait, in that order, behind the BOO clip that plays first.
        Assert.Equal(new[] { frank.Laugh, frank.Taunt }, Game.Get<AudioQueueScript>("Frank").audioQueue);
        // The queue is expected to start one clip per second: Laugh after 1 s, Taunt after 2 s.
        Host.Wait(1f);
        Assert.Equal(frank.Laugh, Played("Frank"));
        Host.Wait(1f);
        Assert.Equal(frank.Taunt, Played("Frank"));
        Host.Wait(frank.waitTimer + 0.1f);
        Assert.False(frank.ready);
        Assert.Equal(frank.normal, frank.spriteR.sprite);
        // Between two hallways that both see the player, a respawn still never lands in view.
        Game.Do("move Player 59.75 0 24.75");
        // Each of the 200 calls is checked separately, so a respawn point that may differ between
        // calls is tested many times over.
        for (int i = 0; i < 200; i++)
        {
            frank.spawnpoint();
            Assert.True(Game.Distance("Frank", "Player") > 30f);
        }
    }

    [Fact]
    public void FreekaDelkaChasesASeenPlayerAndHisTouchStartsTheSchoolAgain()
    {
        School("Freek-a-Delka");
        // The current Player object is kept, so that Host.Find later returning a different one
        // shows the scene was loaded anew.
        GameObject player = Host.Find("Player");
        // At (200, 0, 150) for 1 s the player is expected to be out of Freek-a-Delka's sight.
        Game.Do("move Player 200 0 150", "wait 1");
        Assert.False(Game.Get<FreekaDelkaScript>("Freek-a-Delka").screwedUp);
        Game.Near("Freek-a-Delka", 15, 0);
        Host.Wait(0.1f);
        Assert.True(Game.Get<FreekaDelkaScript>("Freek-a-Delka").screwedUp);
        Assert.Equal(25f, Agent("Freek-a-Delka").speed);
        Assert.True(Game.Get<Animator>("FreekaDelkaSprite").GetBool("FkaDWalkSideRight"));
        Assert.True(Game.Until(() => Host.Find("Player") != player, 3f));
        Assert.Equal("School", Game.Scene);
    }

    [Fact]
    public void IvyAsksForFoodGrowsAngryAndTrapsThePlayer()
    {
        School("Ivy Tomson");
        var ivy = Game.Get<IvyTomsonScript>("Ivy Tomson");
        // StopTimer plus 0.1 s is expected to be enough for her to want food.
        Host.Wait(ivy.StopTimer + 0.1f);
        Assert.True(ivy.WantsFood);
        Game.Near("Ivy Tomson", 1, 0);
        Host.Wait(0.1f);
        Assert.True(ivy.AskedForFood);
        Assert.Equal(ivy.audAskForFood, ivy.Audio.lastPlayed);
        Game.Do("move Player 0 0 0", "wait 2");
        Assert.True(ivy.timerText.gameObject.activeSelf);
        Assert.Equal("178 Seconds", ivy.timerText.text);
        // The text read 178 two seconds after she asked, so her countdown starts near 180 s, and
        // 178.2 s more runs it past zero.
        Host.Wait(178.2f);
        Assert.True(ivy.angry);
        Assert.False(ivy.timerText.gameObject.activeSelf);

        Game.Near("Ivy Tomson", 1, 0);
        Host.Wait(0.1f);
        Assert.True(Player.StuckByIvy);
        Assert.Equal(Game.At("IvyPlayerPlace"), Game.At("Player"));
        Assert.True(ivy.ivyDoor.bDoorLocked && Game.Active("StuckScreen"));
        // Being stuck by Ivy is expected to last at most 15 s.
        Host.Wait(15f);
        Assert.False(Player.StuckByIvy);
        Assert.False(Game.Active("StuckScreen"));
    }

    [Fact]
    public void AngryJakcSlapsTowardThePlayerUntilGivenTheTablet()
    {
        School("Jakc");
        var jakc = Game.Get<JakcScript>("Jakc");
        Game.Near("Jakc", 15, 0);
        Host.Wait(0.1f);
        // A calm Jakc is expected not to see the player, even at 15 units.
        Assert.False(jakc.seesPlayer);
        jakc.Angry();
        Game.Near("Jakc", 15, 0);
        Host.Wait(3f);
        Assert.True(jakc.seesPlayer);
        // After 3 s the angry Jakc is 5 to 12 units from the player, closer than the 15 units the
        // player was placed at.
        Assert.InRange(Game.Distance("Jakc", "Player"), 5f, 12f);
        Assert.Equal(jakc.SLAP, Played("Jakc"));

        jakc.GiveTablet();
        Vector3 at = Game.At("Jakc");
        Host.Wait(10f);
        // With the tablet he must not move at all over 10 s.
        Assert.Equal(at, Game.At("Jakc"));
        Assert.True(jakc.WatchingTablet);
    }

    [Fact]
    public void JasperWarnsIsBlindedThenCarriesTheIntruderToDetention()
    {
        School("Jasper");
        var jasper = Game.Get<JasperScript>("Jasper");
        Game.Near("Jasper", 10, 0);
        Host.Wait(0.1f);
        Assert.Equal(jasper.audGuard, Played("Jasper"));

        Gc.CollectItem(7);
        jasper.Blind();
        Assert.True(jasper.PepperSprayed);
        Assert.Equal(jasper.SprayedSprite, jasper.spriteR.sprite);
        // Blind is expected to use up the item 7 just collected into slot 0 and to count one sin
        // with Mr Nice Guy.
        Assert.Equal(0, Gc.item[0]);
        Assert.Equal(1, Gc.mrNiceGuyScript.Sins);
        Player.inSuperFacRoom = true;
        // While he is sprayed, 29 s spent in the room are expected to go unseen, and the catch
        // then has to follow within 3 s.
        Host.Wait(29f);
        Assert.False(jasper.seenPlayerInRoom);

        Assert.True(Game.Until(() => jasper.caughtPlayer, 3f));
        Assert.Equal(jasper.audDrag, Played("Jasper"));
        Assert.True(Game.Until(() => jasper.DetentionDoor.bDoorLocked, 20f));
        // The z range near -100 matches the spot where the Billy test expects him to sit out
        // detention.
        Assert.InRange(Game.At("Player").z, -101.5f, -99f);
    }

    [Fact]
    public void LoganSpillsAPuddleForAnActiveSweepAndWincesAtASnappedOne()
    {
        School("Logan", "Gotta Sweep");
        var logan = Game.Get<LoganScript>("Logan");
        var sweep = Game.Get<SweepScript>("Gotta Sweep");
        Vector3 home = Game.At("Gotta Sweep");
        // Just before waitTime no puddle exists. 0.2 s later, just after it, Sweep is active with
        // exactly one active puddle.
        Host.Wait(sweep.waitTime - 0.1f);
        Assert.DoesNotContain(Host.All(), g => g.tag == "GottaSweepPuddle");
        Host.Wait(0.2f);
        Assert.True(sweep.active);
        Assert.Single(Host.All(), g => g.tag == "GottaSweepPuddle" && g.activeInHierarchy);
        Assert.Equal(logan.Whistle, logan.spriteR.sprite);
        // Seven seconds on, Logan is idle again and that puddle is still the only one, while Sweep
        // has left home.
        Host.Wait(7f);
        Assert.Equal(logan.Idle, logan.spriteR.sprite);
        Assert.Single(Host.All(), g => g.tag == "GottaSweepPuddle");
        Assert.NotEqual(home, Game.At("Gotta Sweep"));

        // He goes home inactive, and his next activation spills the next puddle.
        Host.Wait(sweep.activeTime - 7f);
        Assert.False(sweep.active);
        Assert.Equal(home, Agent("Gotta Sweep").destination);
        // activeTime after activation, Sweep is inactive and heading home. Waiting one more
        // waitTime plus 1 s activates him again, and a second puddle appears.
        Host.Wait(sweep.waitTime + 1f);
        Assert.Equal(2, Host.All().Count(g => g.tag == "GottaSweepPuddle"));

        sweep.Snapped = true;
        Game.Do($"move Logan {Game.At("Gotta Sweep").x + 10} 0 {Game.At("Gotta Sweep").z}", "wait 0.1");
        // audWince holds several clips, and any of them counts.
        Assert.Contains(Played("Logan"), logan.audWince);
    }

    [Fact]
    public void MathChildChasesStartsTheMathGameAndSulksAfterAWireCut()
    {
        School("MathChild");
        var child = Game.Get<MathChildScript>("MathChild");
        Game.Near("MathChild", 10, 0);
        Host.Wait(0.1f);
        Assert.True(child.playerSpotted);
        Assert.Equal(Game.At("Player"), Agent("MathChild").destination);
        Assert.Contains(Played("MathChild"), child.mc_spotted);

        child.ActivateMath();
        // FindObjectsOfType returns only objects that are active in the hierarchy, so Single
        // expects exactly one active MathGameScript after ActivateMath.
        var game = Object.FindObjectsOfType<MathGameScript>().Single();
        Assert.Equal((Gc, child.bsc, Game.At("Player")), (game.gc, game.baldiScript, game.playerPosition));
        Assert.False(Gc.mouseLocked);

        child.WireCut();
        Host.Wait(0.1f);
        Assert.Equal(child.CutWires, child.SpriteImage.sprite);
        Assert.Equal(child.mc_cutWires, Played("MathChild"));
        Host.Wait(30f);
        Assert.Equal(child.WithWires, child.SpriteImage.sprite);
    }

    [Fact]
    public void MockingGuyRingsForBaldiOrMufflesHim()
    {
        School("Mocking Guy", "Baldi");
        Gc.ActivateSpoopMode();
        var mocking = Game.Get<MockingGuyScript>("Mocking Guy");
        var baldi = Game.Get<BaldiScript>("Baldi");
        Host.Wait(mocking.mockTimer + 0.05f);
        // mockTimer is read after it has run out, so the 239 to 300 range checks the value it was
        // set to again.
        Assert.InRange(mocking.mockTimer, 239f, 300f);
        // Either outcome passes, chosen by which clip he played last. The bell sends Baldi to him;
        // anything else muffles Baldi for less than 30 s.
        if (Played("Mocking Guy") == mocking.audBell)
        {
            Assert.InRange(Vector3.Distance(Agent("Baldi").destination, Game.At("Mocking Guy")), 0f, 2f);
        }
        else
        {
            Assert.True(baldi.antiHearing && mocking.AntiHearingAudio.isPlaying);
            Host.Wait(30f);
            Assert.False(mocking.AntiHearingAudio.isPlaying);
        }
    }

    [Fact]
    public void MrMixFoodGameTakesARightAnswerAndMovesAStageAfterThreeWrong()
    {
        School("Mr Mix");
        var mix = Game.Get<MrMixScript>("Mr Mix");
        Game.Near("Mr Mix", 1, 0);
        Host.Wait(0.1f);
        Assert.True(mix.PlayingMinigame);
        Assert.True(Game.Active("MrMixAnswer"));
        Assert.False(Gc.mouseLocked);
        Game.Do("type MrMixAnswer " + mix.solutionPicked, "key return");
        // A correct answer counts as one typed answer. The next two wrong ones still leave Phase2
        // off, and the third turns it on.
        Assert.Equal(1, mix.TheAmountTypedSoFar);
        Game.Do("type MrMixAnswer nonsense", "key return", "type MrMixAnswer nonsense", "key return");
        Assert.False(mix.Phase2);
        Game.Do("type MrMixAnswer nonsense", "key return", "wait 0.1");
        Assert.True(mix.Phase2);
        Assert.Equal(mix.MixNeutralSprite, mix.MixSpriteR.sprite);
    }

    [Fact]
    public void MrMixGrabsTheWorstPlayerIntoTheCauldron()
    {
        School("Mr Mix");
        var mix = Game.Get<MrMixScript>("Mr Mix");
        Game.Near("Mr Mix", 1, 0);
        Host.Wait(0.1f);
        for (int i = 0; i < 12; i++) Game.Do("type MrMixAnswer nonsense", "key return");
        Assert.True(mix.Phase4 && mix.AngryButNotEvil);
        // Stepping away to z = -30 and back next to him is expected to start phase five, and the
        // game then has 10 s to reach GameOver.
        Game.Do("move Player 0 0 -30", "wait 0.1");
        Game.Near("Mr Mix", 1, 0);
        Host.Wait(0.1f);
        Assert.True(mix.StartingPhase5);
        Assert.False(mix.PlayingMinigame);
        Assert.True(Game.Until(() => Game.Scene == "GameOver", 10f));
        Assert.Equal("MrMix", PlayerPrefs.GetString("PersonThatGameOveredYou"));
    }

    [Fact]
    public void MrNiceGuyTurnsAngryAtTenSins()
    {
        School("Mr Nice Guy");
        var nice = Game.Get<MrNiceGuyScript>("Mr Nice Guy");
        nice.Sins = 9;
        Host.Wait(2f);
        Assert.False(nice.Angry);
        nice.Sins = 10;
        // Nine sins leave him calm for 2 s; at ten he turns angry within 1.2 s.
        Host.Wait(1.2f);
        Assert.True(nice.Angry);
        Assert.Equal("10 Sins", nice.sinsCounterText.text);
        Assert.Equal(45f, Agent("Mr Nice Guy").speed);
        Assert.Equal(Game.At("Player"), Agent("Mr Nice Guy").destination);
        Assert.Equal((nice.chaseTheme, true), (nice.audioDevice.clip, nice.audioDevice.loop));
        // Standing on the player, his sight ray hits nothing.
        Assert.DoesNotContain("MrNiceGuyScript", Game.Printed(() => Host.Wait(3f)));
        // He is expected to end exactly one unit above the player. Because NavMeshAgent puts its
        // pivot baseOffset above the target, this means his baseOffset is 1.
        Assert.Equal(Game.At("Player") + Vector3.up, Game.At("Mr Nice Guy"));
    }

    [Fact]
    public void NoirBaldiHidesAfterFifteenSecondsInViewAndComesBackAway()
    {
        School("Noir Baldi");
        var noir = Game.Get<NoirBaldiScript>("Noir Baldi");
        Game.Near("Noir Baldi", 0, -10);
        // 14.5 s in view leaves him present and 15.5 s makes him vanish, so the limit lies in
        // between.
        Host.Wait(14.5f);
        Assert.False(noir.Disappeared);
        Host.Wait(1f);
        Assert.True(noir.Disappeared);
        Assert.False(Game.Active("NoirBaldiSprite"));
        Host.Wait(90f);
        Assert.True(Game.Active("NoirBaldiSprite"));
        Assert.True(Game.Distance("Noir Baldi", "Player") >= 35f);

        noir.TurnThePowerOff();
        Host.Wait(0.1f);
        Assert.True(noir.Disappeared);
        Assert.True(Game.Get<PGScript>("PowerGenerator").PoweredDown);
        // Standing on him, his sight ray hits nothing.
        Game.Near("Noir Baldi", 0, 0);
        Assert.DoesNotContain("NoirBaldiScript", Game.Printed(() => Host.Wait(0.1f)));
    }

    [Fact]
    public void ParanoiaTakesTheMapOnTouch()
    {
        School("Paranoia");
        var paranoia = Game.Get<ParanoiaScript>("Paranoia");
        // Not seeing the cloaked player, he stands 15 s at each hallway he walks to.
        Player.InvisCloakOn = true;
        Assert.True(Game.Until(() => paranoia.standCool >= 14f, 40f));
        // standCool reaching 14 and then dropping below 1 is taken to show that he stood his full
        // time at one hallway and moved on.
        Assert.True(Game.Until(() => paranoia.standCool < 1f, 2f));
        Player.InvisCloakOn = false;
        Game.Near("Paranoia", 10, 0);
        Assert.True(Game.Until(() => paranoia.MapStolen, 3f));
        Assert.False(Game.Active("MiniMap"));
        Assert.Equal(paranoia.audTakeMap, Played("Paranoia"));
    }

    [Fact]
    public void PhontyIsWoundUpByClickThenChasesAndKillsWhenHeRunsDown()
    {
        School("Phonty");
        var phonty = Game.Get<PhontyScript>("Phonty");
        Game.Near("Phonty", 0, -10);
        Game.Do("click Phonty");
        // Frame 12 of PhontyNormal's sprites is expected after the click, with his screen open and
        // the mouse freed.
        Assert.Equal(Game.Get<PhontySpriteScript>("PhontyNormal").sprites[12], Game.Get<SpriteRenderer>("PhontyNormal").sprite);
        Assert.True(Game.Active("PhontyScreen"));
        Assert.False(Gc.mouseLocked);
        Game.Do("wait 5", "click WindButton");
        Assert.InRange(phonty.PhontyTimeValue, 210.9f, 211f);
        // The timer read just after winding is 210.9 to 211, so 210.5 s later he is still calm,
        // and Until covers the last half second or so.
        Host.Wait(210.5f);
        Assert.False(phonty.Angry);
        Assert.True(Game.Until(() => phonty.Angry, 1f));
        Assert.True(Game.Active("PhontyAngry") && !Game.Active("PhontyNormal"));
        Host.Wait(0.05f);
        Assert.True(Game.Get<Animator>("PhontyAngry").GetBool("AngryBackward"));
        Assert.True(Game.Get<AudioSource>("PhontyAngryMusic").isPlaying);
        Assert.True(Game.Until(() => Game.Scene == "GameOver", 3f));
        Assert.Equal("Phonty", PlayerPrefs.GetString("PersonThatGameOveredYou"));
    }

    [Fact]
    public void SlbChasesAGuiltyFrankAndSendsHimAway()
    {
        School("SLB", "Frank");
        var slb = Game.Get<SLBScript>("SLB");
        var frank = Game.Get<FrankScript>("Frank");
        Vector3 at = Game.At("Frank");
        // SLB is placed 8 units from Frank along z, so he is near when Frank laughs at the player
        // brought close.
        Game.Do($"move SLB {at.x} 0 {at.z + 8}");
        Game.Near("Frank", 5, 0);
        Assert.True(Game.Until(() => slb.angry, 1f));
        Assert.Equal(slb.SLBAngry, slb.spriteImage.sprite);
        Assert.True(Game.Until(() => !slb.angry, 20f));
        Assert.True(frank.InTimeout);
        Assert.Equal(slb.FrankCaught, Played("SLB"));
    }

    [Fact]
    public void SlappyGivesASpeedBoostOnTouchThatWearsOffAfter25Seconds()
    {
        School("SlappyMcBelterz");
        var slappy = Game.Get<SlappyMcBelterzScript>("SlappyMcBelterz");
        Game.Near("SlappyMcBelterz", 20, 0);
        Assert.True(Game.Until(() => Player.SlappySpeedGiven, 3f));
        Assert.Contains(Played("SlappyMcBelterz"), slappy.audSpeed);
        Host.Wait(24.9f);
        Assert.True(Player.SlappySpeedGiven);
        // The boost is expected to wear off between 24.9 and 25.1 s after Until first saw it
        // given.
        Host.Wait(0.2f);
        Assert.False(Player.SlappySpeedGiven);
    }

    [Fact]
    public void SnippyCutsThePlayersJumpRopeAtPlaytime()
    {
        School("Snippy Scissorson", "Playtime");
        var snippy = Game.Get<SnippyScissorsonScript>("Snippy Scissorson");
        Player.jumpRope = true;
        Host.Find("JumpRopeScreen").SetActive(true);
        Game.Near("Snippy Scissorson", 10, 0);
        Host.Wait(0.1f);
        Assert.Equal(Game.At("Playtime"), Agent("Snippy Scissorson").destination);
        Assert.True(Game.Until(() => !Player.jumpRope, 15f));
        Assert.False(Game.Active("JumpRopeScreen"));
        Assert.Equal(Game.Get<PlaytimeScript>("Playtime").aud_Sad, Played("Playtime"));
        // A cool-down between 14.9 and 15 means it was just set to 15 when he cut the rope.
        Assert.InRange(snippy.scissorsCool, 14.9f, 15f);
    }

    [Fact]
    public void TexeSpawnsFarChasesInBurstsAndGlitchesOnTheDestablizer()
    {
        School();
        Host.Find("TEXE").SetActive(true);
        Host.Wait(0.1f);
        var texe = Game.Get<TEXEScript>("TEXE");
        Assert.True(Game.Distance("TEXE", "Player") >= 50f);
        Game.Near("TEXE", 20, 0);
        Host.Wait(1.5f);
        Assert.True(texe.seesPlayer);
        Assert.Equal(Game.At("Player"), Agent("TEXE").destination);
        Assert.Equal(texe.FoundYou, Played("TEXE"));
        Host.Wait(2.5f);
        // After 2.5 s more of chasing he is expected within 19 units, closer than the 20 units he
        // was placed at.
        Assert.InRange(Game.Distance("TEXE", "Player"), 0f, 19f);

        Vector3 at = Game.At("TEXE");
        Game.Do($"move DemonicDestablizer {at.x} {at.y} {at.z}", "wait 0.1");
        Assert.True(texe.DemonicDestablizerAttached);
        // Host.Find giving null is taken to mean the destablizer was removed when it attached.
        Assert.Null(Host.Find("DemonicDestablizer"));
        Assert.Equal(0f, Agent("TEXE").speed);
        Host.Wait(5.1f);
        Assert.True(texe.TEXEAnimator.GetBool("GlitchingCorruption"));
    }

    [Fact]
    public void TallyMarksTattlesWhenThePlayerLeavesEarly()
    {
        School("TallymarksUndersim", "Baldi");
        Gc.ActivateSpoopMode();
        var tally = Game.Get<TallyMarksUndersim>("TallymarksUndersim");
        Game.Do("move Player 100 0 4", "wait 0.5");
        Assert.Equal(tally.aud_Greet, Played("TallymarksUndersim"));
        // Leaving 0.1 s after arriving is early enough to make him tattle, and with spoop mode on,
        // Baldi is sent to the player.
        Game.Do("move Player 0 0 0", "wait 0.1");
        Assert.True(tally.alertedBaldi);
        Assert.Equal(tally.tattle, tally.sprite.sprite);
        Assert.Equal(Game.At("Player"), Agent("Baldi").destination);
    }

    [Fact]
    public void TallyMarksThanksAPlayerWhoStaysAndThenRoams()
    {
        School("TallymarksUndersim");
        var tally = Game.Get<TallyMarksUndersim>("TallymarksUndersim");
        var trigger = Game.Get<TallyMarks_Trigger>("TallyMarksClassroom");
        Game.Do("move Player 100 0 4", "wait 0.5");
        Host.Wait(trigger.StayTime + 0.1f);
        Assert.True(tally.timerReached0);
        Assert.Contains(Played("TallymarksUndersim"), tally.aud_Thanks);
        Game.Do("move Player 0 0 0", "wait 1");
        // Leaving after StayTime does not alert Baldi, and by then he has walked away from his
        // spawn.
        Assert.False(tally.alertedBaldi);
        Assert.NotEqual(Game.At("TallyMarksSpawn"), Game.At("TallymarksUndersim"));
    }

    [Fact]
    public void TheTestFreezesTheOthersWhileItWatchesAndBlindsWhenItReachesThePlayer()
    {
        School("The Test", "Frank");
        var test = Game.Get<TheTestScript>("The Test");
        Game.Near("The Test", 0, -20);
        Host.Wait(0.1f);
        Assert.True(test.Triggered && test.Spotted && Game.Active("TheTestLoop"));
        Assert.Equal(Game.Get<TheTestSpriteScript>("TheTestBody").sprites[12], Game.Get<SpriteRenderer>("TheTestBody").sprite);
        Host.Wait(5.1f);
        Assert.True(test.Activated);
        Assert.True(Agent("Frank").isStopped);

        // Turning the camera toward a point 10 units along -z from the player is expected to blind
        // the player within 1 s. Fog then turns on, black, with density 0.08.
        Camera.main.transform.LookAt(Game.At("Player") - new Vector3(0, 0, 10));
        Assert.True(Game.Until(() => test.Blinded, 1f));
        Assert.Equal((true, Color.black, 0.08f), (RenderSettings.fog, RenderSettings.fogColor, RenderSettings.fogDensity));
        Assert.True(Game.Get<AudioSource>("TheTestBlindLoop").isPlaying);
        Host.Wait(2.1f);
        Assert.Equal((test.BlindLoopSound.aud_BlindLoop, true), (Game.Get<AudioSource>("TheTestBlindLoop").clip, Game.Get<AudioSource>("TheTestBlindLoop").loop));
        Assert.False(Agent("Frank").isStopped);
    }

    [Fact]
    public void TheAnnouncerPlaysOneOfTwoAnnouncementsEveryFiveMinutes()
    {
        School("The Annoucer");
        var announcer = Game.Get<TheAnnoucerScript>("The Annoucer");
        Host.Wait(announcer.announceTimer + 0.1f);
        Assert.Contains(Played("The Annoucer"), announcer.audAnnouce);
        // Read after it has run out, the timer lies between 294 and 305, so it was set again to
        // about five minutes.
        Assert.InRange(announcer.announceTimer, 294f, 305f);
    }

    [Fact]
    public void TheCloakHidesThePlayerFromFrankAndParanoia()
    {
        School("Frank", "Paranoia");
        Player.InvisCloakOn = true;
        Game.Near("Frank", 5, 0);
        // Paranoia is placed 1 unit from the player, and through 1 s under the cloak neither Frank
        // nor Paranoia reacts.
        Game.Do($"move Paranoia {Game.At("Player").x + 1} 0 {Game.At("Player").z}", "wait 1");
        Assert.False(Game.Get<FrankScript>("Frank").ready);
        Assert.False(Game.Get<ParanoiaScript>("Paranoia").MapStolen);
        Player.InvisCloakOn = false;
        Game.Near("Frank", 5, 0);
        Host.Wait(0.1f);
        Assert.True(Game.Get<FrankScript>("Frank").ready);
    }

    [Fact]
    public void TheFloodSlowsTheCharacters()
    {
        Game.Start("School");
        Game.Off("Phonty");
        Game.OnlyEvent("FloodEvent");
        var flood = Game.Get<FloodEvent>("FloodEvent");
        // Each entry holds a character, its agent speed before the flood and its expected speed
        // once the flood has started.
        var slow = new[] { ("Frank", 18f, 13f), ("ABM", 20f, 12f), ("SLB", 20f, 12f), ("Logan", 15f, 8f), ("Mocking Guy", 18f, 13f), ("TallymarksUndersim", 15f, 8f), ("Snippy Scissorson", 18f, 13f) };
        Host.Wait(1f);
        Assert.All(slow, s => Assert.Equal(s.Item2, Agent(s.Item1).speed));
        Assert.True(Game.Until(() => flood.started, 150f));
        Host.Wait(0.1f);
        Assert.All(slow, s => Assert.Equal(s.Item3, Agent(s.Item1).speed));
    }

    [Fact]
    public void BaldiHearsByPriorityButNotWithHeadphonesOrMuffled()
    {
        School("Baldi");
        Gc.ActivateSpoopMode();
        Host.Wait(0.1f);
        var baldi = Game.Get<BaldiScript>("Baldi");
        var (a, b, c) = (new Vector3(10, 0, -40), new Vector3(-10, 0, -40), new Vector3(0, 0, -20));
        baldi.Hear(a, 5f);
        // A priority 3 sound does not beat the priority 5 one being followed.
        baldi.Hear(b, 3f);
        Assert.Equal(a, Agent("Baldi").destination);
        // An equal priority replaces it, so ties go to the newer sound.
        baldi.Hear(b, 5f);
        Assert.Equal(b, Agent("Baldi").destination);
        // Headphones, and later 5 s of anti-hearing, each make even a priority 9 sound go unheard.
        baldi.HeadphonesOn = true;
        baldi.Hear(c, 9f);
        Assert.Equal(b, Agent("Baldi").destination);
        baldi.HeadphonesOn = false;
        baldi.ActivateAntiHearing(5f);
        baldi.Hear(c, 9f);
        Assert.Equal(b, Agent("Baldi").destination);
        Host.Wait(5.1f);
        // After 5.1 s he stands one unit above b, his pivot baseOffset above the point he walked
        // to.
        Assert.Equal(b + Vector3.up, Game.At("Baldi"));
        baldi.Hear(c, 1f);
        // Having reached b, he now follows a priority 1 sound, so arriving is expected to drop the
        // priority he was holding.
        Assert.Equal(c, Agent("Baldi").destination);
    }

    [Fact]
    public void TexeJakcAndIvyHearOnlyWhenAbleAndAngry()
    {
        School("Jakc", "Ivy Tomson");
        Host.Find("TEXE").SetActive(true);
        Host.Wait(0.1f);
        var spot = new Vector3(5, 0, 5);
        var texe = Game.Get<TEXEScript>("TEXE");
        texe.ActivateAntiHearing(10f);
        texe.Hear(spot, 1f);
        Assert.True(texe.TEXEHeadAnim.GetBool("Confused"));
        // Under anti-hearing, TEXE looks confused instead of heading to the sound.
        Assert.NotEqual(spot, Agent("TEXE").destination);

        var jakc = Game.Get<JakcScript>("Jakc");
        var ivy = Game.Get<IvyTomsonScript>("Ivy Tomson");
        jakc.Hear(spot, 1f);
        ivy.Hear(spot, 1f);
        Assert.NotEqual(spot, Agent("Jakc").destination);
        Assert.NotEqual(spot, Agent("Ivy Tomson").destination);
        // While calm, Jakc and Ivy both ignore the sound; once angry, Jakc heads for it and
        // notices.
        jakc.Angry();
        jakc.Hear(spot, 1f);
        Assert.Equal(spot, Agent("Jakc").destination);
        Assert.True(jakc.JakcHeadAnim.GetBool("Notice"));
    }
}
