/*
 * Rolls one random value per character into 29 public float fields, once, after a short delay.
 * Update counts SetTimer down from 0.2 seconds and picks ranges by mode on the frame it reaches
 * zero. When gc.CustomMode is "True", each CustomModeChecker flag selects a band: 1 gives 1 to 6,
 * and 0 gives 7 to 10. Otherwise most values span 1 to 10, and six of them depend on gc.Gamemode.
 * Setted then turns true and Update does nothing more. Because of the delay, the cm flags are read
 * frames after CustomModeChecker's Update starts copying them from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSpawnChanceScript : MonoBehaviour
{
    /// <summary>
    /// Read for two strings, CustomMode and Gamemode. Both are compared by exact, case-sensitive
    /// equality, so "true" or "freerun" match no branch.
    /// </summary>
    public GameControllerScript gc;
    /// <summary>
    /// Supplies one float flag per character. It is read only when gc.CustomMode is "True", and
    /// only the exact values 1 and 0 select a range.
    /// </summary>
    public CustomModeChecker cm;

    /// <summary>
    /// Seconds left before the roll. Start sets it to 0.2, and Update subtracts Time.deltaTime each
    /// frame until it is zero or below.
    /// </summary>
    public float SetTimer;
    /// <summary>
    /// Becomes true once the values are rolled, and nothing here sets it back. Resetting only this
    /// flag while SetTimer is already at or below zero re-rolls on the next frame with no delay.
    /// </summary>
    public bool Setted;

    /// <summary>
    /// Each field holds the rolled value for one character, in the closed range 1 to 10, since
    /// Unity's float Random.Range can return both bounds. A field keeps its serialized inspector
    /// value until the roll. It also keeps it afterwards if the character's flag or the game mode
    /// matches no branch.
    /// </summary>
    public float PlaytimeSpawnChance;
    public float BullySpawnChance;
    public float ArtsAndCraftersSpawnChance;
    public float FirstPrizeSpawnChance;
    public float FrankSpawnChance;
    public float MathChildSpawnChance;
    public float SLBSpawnChance;
    public float ParanoiaSpawnChance;
    public float TEXESpawnChance;
    public float ZachSpawnChance;
    public float PhontySpawnChance;
    public float JakcSpawnChance;
    public float NoirBaldiSpawnChance;
    public float LoganSpawnChance;
    public float SlappyMcBelterzSpawnChance;
    public float SnippyScissorsonSpawnChance;
    public float IvyTomsonSpawnChance;
    public float WallaceGarmanSpawnChance;
    public float JasperSpawnChance;
    public float ABMSpawnChance;
    public float DelilahDazzleSpawnChance;
    public float MrNiceGuySpawnChance;
    public float MrMixSpawnChance;
    public float DoggosSpawnChance;
    public float TreySpawnChance;
    public float MockingGuySpawnChance;
    public float TheTestSpawnChance;
    public float TallymarksUndersimSpawnChance;
    public float ThirtyOnePSpawnChance;

    void Start()
    {
        // Rearms the one-shot roll each time the component starts. The 0.2 seconds are measured in
        // scaled frame time, so the countdown stalls while Time.timeScale is 0.
        SetTimer = 0.2f;
        Setted = false;
    }

    void Update()
    {
        if (SetTimer > 0f & Setted == false)
        {
            SetTimer = SetTimer - Time.deltaTime;
        }

        // This check runs in the same frame as the decrement, so the roll happens on the frame the
        // timer crosses zero. At 60 frames per second each frame takes about 0.0167 seconds off
        // 0.2, so the timer reaches zero or below on about the 12th or 13th frame.
        if (SetTimer <= 0f & Setted == false)
        {
            // Only the exact string "True" enables the per-character flags. An empty string, which
            // CustomModeChecker gets when no "CustomMode" key is saved, falls to the random branch
            // below.
            if (gc.CustomMode == "True")
            {
                // Every character follows this pattern: flag 1 draws from 1 to 6, flag 0 draws
                // from 7 to 10, and the two bands never overlap. For example, PT 1 may give 4.2
                // and PT 0 may give 8.7. Any other flag value, such as 0.5, matches neither test
                // and leaves the field unchanged.
                if (cm.PT == 1f)
                {
                    PlaytimeSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.PT == 0f)
                {
                    PlaytimeSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.BUL == 1f)
                {
                    BullySpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.BUL == 0f)
                {
                    BullySpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Crafters == 1f)
                {
                    ArtsAndCraftersSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Crafters == 0f)
                {
                    ArtsAndCraftersSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.FirstPrize == 1f)
                {
                    FirstPrizeSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.FirstPrize == 0f)
                {
                    FirstPrizeSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Frank == 1f)
                {
                    FrankSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Frank == 0f)
                {
                    FrankSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.MathChild == 1f)
                {
                    MathChildSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.MathChild == 0f)
                {
                    MathChildSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.SLB == 1f)
                {
                    SLBSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.SLB == 0f)
                {
                    SLBSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Paranoia == 1f)
                {
                    ParanoiaSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Paranoia == 0f)
                {
                    ParanoiaSpawnChance = Random.Range(7f, 10f);
                }

                // In custom mode, TEXE and the other five characters that vary by game mode follow
                // the same flag rule, and gc.Gamemode is not consulted.
                if (cm.TEXE == 1f)
                {
                    TEXESpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.TEXE == 0f)
                {
                    TEXESpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Zach == 1f)
                {
                    ZachSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Zach == 0f)
                {
                    ZachSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Phonty == 1f)
                {
                    PhontySpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Phonty == 0f)
                {
                    PhontySpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Jakc == 1f)
                {
                    JakcSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Jakc == 0f)
                {
                    JakcSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.NoirBaldi == 1f)
                {
                    NoirBaldiSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.NoirBaldi == 0f)
                {
                    NoirBaldiSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Logan == 1f)
                {
                    LoganSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Logan == 0f)
                {
                    LoganSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.SlappyMcBelterz == 1f)
                {
                    SlappyMcBelterzSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.SlappyMcBelterz == 0f)
                {
                    SlappyMcBelterzSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.SnippyScissorson == 1f)
                {
                    SnippyScissorsonSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.SnippyScissorson == 0f)
                {
                    SnippyScissorsonSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.IvyTomson == 1f)
                {
                    IvyTomsonSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.IvyTomson == 0f)
                {
                    IvyTomsonSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.WallaceGarman == 1f)
                {
                    WallaceGarmanSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.WallaceGarman == 0f)
                {
                    WallaceGarmanSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Jasper == 1f)
                {
                    JasperSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Jasper == 0f)
                {
                    JasperSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.ABM == 1f)
                {
                    ABMSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.ABM == 0f)
                {
                    ABMSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.DelilahDazzle == 1f)
                {
                    DelilahDazzleSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.DelilahDazzle == 0f)
                {
                    DelilahDazzleSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.MrNiceGuy == 1f)
                {
                    MrNiceGuySpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.MrNiceGuy == 0f)
                {
                    MrNiceGuySpawnChance = Random.Range(7f, 10f);
                }

                if (cm.MrMix == 1f)
                {
                    MrMixSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.MrMix == 0f)
                {
                    MrMixSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Doggos == 1f)
                {
                    DoggosSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Doggos == 0f)
                {
                    DoggosSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.Trey == 1f)
                {
                    TreySpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.Trey == 0f)
                {
                    TreySpawnChance = Random.Range(7f, 10f);
                }

                if (cm.MockingGuy == 1f)
                {
                    MockingGuySpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.MockingGuy == 0f)
                {
                    MockingGuySpawnChance = Random.Range(7f, 10f);
                }

                if (cm.TheTest == 1f)
                {
                    TheTestSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.TheTest == 0f)
                {
                    TheTestSpawnChance = Random.Range(7f, 10f);
                }

                // The TMUS flag feeds TallymarksUndersimSpawnChance. Flags and values are paired
                // here by hand, so adding a character needs a field in CustomModeChecker, a field
                // in this class and a block in both branches.
                if (cm.TMUS == 1f)
                {
                    TallymarksUndersimSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.TMUS == 0f)
                {
                    TallymarksUndersimSpawnChance = Random.Range(7f, 10f);
                }

                if (cm.ThirtyOneP == 1f)
                {
                    ThirtyOnePSpawnChance = Random.Range(1f, 6f);
                }
                else if (cm.ThirtyOneP == 0f)
                {
                    ThirtyOnePSpawnChance = Random.Range(7f, 10f);
                }
            }
            else
            {
                // Without custom mode, these eight characters draw from the full closed range 1 to
                // 10, so any value the custom bands can give is possible here too.
                PlaytimeSpawnChance = Random.Range(1f, 10f);
                BullySpawnChance = Random.Range(1f, 10f);
                ArtsAndCraftersSpawnChance = Random.Range(1f, 10f);
                FirstPrizeSpawnChance = Random.Range(1f, 10f);
                FrankSpawnChance = Random.Range(1f, 10f);
                MathChildSpawnChance = Random.Range(1f, 10f);
                SLBSpawnChance = Random.Range(1f, 10f);
                ParanoiaSpawnChance = Random.Range(1f, 10f);

                // Six characters depend on the game mode: "FreeRun" narrows them to 6 to 10,
                // "MainMode" uses 1 to 10, and any other Gamemode string leaves all six at their
                // previous values.
                if (gc.Gamemode == "FreeRun")
                {
                    TEXESpawnChance = Random.Range(6f, 10f);
                    PhontySpawnChance = Random.Range(6f, 10f);
                    JakcSpawnChance = Random.Range(6f, 10f);
                    MrNiceGuySpawnChance = Random.Range(6f, 10f);
                    MrMixSpawnChance = Random.Range(6f, 10f);
                    DoggosSpawnChance = Random.Range(6f, 10f);
                }
                else if (gc.Gamemode == "MainMode")
                {
                    TEXESpawnChance = Random.Range(1f, 10f);
                    PhontySpawnChance = Random.Range(1f, 10f);
                    JakcSpawnChance = Random.Range(1f, 10f);
                    MrNiceGuySpawnChance = Random.Range(1f, 10f);
                    MrMixSpawnChance = Random.Range(1f, 10f);
                    DoggosSpawnChance = Random.Range(1f, 10f);
                }

                // The remaining fifteen characters draw from 1 to 10 whatever the game mode.
                ZachSpawnChance = Random.Range(1f, 10f);
                NoirBaldiSpawnChance = Random.Range(1f, 10f);
                LoganSpawnChance = Random.Range(1f, 10f);
                SlappyMcBelterzSpawnChance = Random.Range(1f, 10f);
                SnippyScissorsonSpawnChance = Random.Range(1f, 10f);
                IvyTomsonSpawnChance = Random.Range(1f, 10f);
                WallaceGarmanSpawnChance = Random.Range(1f, 10f);
                JasperSpawnChance = Random.Range(1f, 10f);
                ABMSpawnChance = Random.Range(1f, 10f);
                DelilahDazzleSpawnChance = Random.Range(1f, 10f);
                TreySpawnChance = Random.Range(1f, 10f);
                MockingGuySpawnChance = Random.Range(1f, 10f);
                TheTestSpawnChance = Random.Range(1f, 10f);
                TallymarksUndersimSpawnChance = Random.Range(1f, 10f);
                ThirtyOnePSpawnChance = Random.Range(1f, 10f);
            }

            // Set after either branch, so both checks above fail on every later frame. The values
            // then stay fixed for the rest of the component's life unless this flag is reset.
            Setted = true;
        }
    }
}
