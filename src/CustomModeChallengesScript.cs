/*
 * Applies one of five fixed challenge presets to the custom mode toggles when the Button on this
 * GameObject is clicked. Start subscribes SpecialButton to the click. SpecialButton picks the
 * preset from the GameObject's name, "Challenge1" to "Challenge5", and any other name makes the
 * click do nothing. Each preset writes DifficultySet on all 29 referenced OnOff components, 1 for
 * a few characters and 0 for the rest. The result therefore never depends on what was toggled
 * before.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomModeChallengesScript : MonoBehaviour
{
    /// <summary>
    /// Fetched from this GameObject in Start. If the Button component is missing, the AddListener
    /// call throws and no preset can be applied.
    /// </summary>
    private Button button;

    /// <summary>
    /// Inspector references, one per character. Every click writes all 29 in order, so one
    /// unassigned reference throws at its line, keeping the writes above it and skipping those
    /// below.
    /// </summary>
    public PTOnOffScript PT;
    public BULOnOffScript BUL;
    public ACOnOffScript AC;
    public PrizeOnOffScript Prize;
    public FrankOnOffScript Frank;
    public MathChildOnOffScript MathChild;
    public SLBOnOffScript SLB;
    public ParanoiaOnOffScript Paranoia;
    public TEXEOnOffScript TEXE;
    public ZachOnOffScript Zach;
    public PhontyOnOffScript Phonty;
    public JakcOnOffScript Jakc;
    public NoirBaldiOnOffScript NoirBaldi;
    public LoganOnOffScript Logan;
    public SlappyMcBelterzOnOffScript SlappyMcBelterz;
    public SnippyScissorsonOnOffScript SnippyScissorson;
    public IvyTomsonOnOffScript IvyTomson;
    public WallaceGarmanOnOffScript WallaceGarman;
    public JasperOnOffScript Jasper;
    public ABMOnOffScript ABM;
    public DelilahDazzleOnOffScript DelilahDazzle;
    public MrNiceGuyOnOffScript MrNiceGuy;
    public MrMixOnOffScript MrMix;
    public DoggosOnOffScript Doggos;
    public TreyOnOffScript Trey;
    public MockingGuyOnOffScript MockingGuy;
    public TheTestOnOffScript TheTest;
    public TMUSOnOffScript TMUS;
    public ThirtyOnePOnOffScript ThirtyOneP;

    void Start()
    {
        button = GetComponent<Button>();
        // Registered once per Start, so each click runs SpecialButton once. The same script can
        // sit on five buttons, which tell themselves apart only by name.
        button.onClick.AddListener(SpecialButton);
    }

    /// <summary>
    /// Each branch is a complete assignment, not a toggle, so clicking the same preset twice leaves
    /// the same 29 values.
    /// </summary>
    void SpecialButton()
    {
        // The name check is exact and case-sensitive, so renaming a button in the scene detaches
        // it from its preset.
        if (this.name == "Challenge1")
        {
            // PT, BUL, AC and Prize stay 0 in all five presets. So do Zach, NoirBaldi, IvyTomson,
            // WallaceGarman, DelilahDazzle, TheTest and ThirtyOneP. Challenge1 sets 1 on six:
            // Frank, MathChild, Logan, Jasper, Trey and MockingGuy.
            PT.DifficultySet = 0f;
            BUL.DifficultySet = 0f;
            AC.DifficultySet = 0f;
            Prize.DifficultySet = 0f;
            Frank.DifficultySet = 1f;
            MathChild.DifficultySet = 1f;
            SLB.DifficultySet = 0f;
            Paranoia.DifficultySet = 0f;
            TEXE.DifficultySet = 0f;
            Zach.DifficultySet = 0f;
            Phonty.DifficultySet = 0f;
            Jakc.DifficultySet = 0f;
            NoirBaldi.DifficultySet = 0f;
            Logan.DifficultySet = 1f;
            SlappyMcBelterz.DifficultySet = 0f;
            SnippyScissorson.DifficultySet = 0f;
            IvyTomson.DifficultySet = 0f;
            WallaceGarman.DifficultySet = 0f;
            Jasper.DifficultySet = 1f;
            ABM.DifficultySet = 0f;
            DelilahDazzle.DifficultySet = 0f;
            MrNiceGuy.DifficultySet = 0f;
            MrMix.DifficultySet = 0f;
            Doggos.DifficultySet = 0f;
            Trey.DifficultySet = 1f;
            MockingGuy.DifficultySet = 1f;
            TheTest.DifficultySet = 0f;
            TMUS.DifficultySet = 0f;
            ThirtyOneP.DifficultySet = 0f;
        }
        else if (this.name == "Challenge2")
        {
            // Challenge2 sets 1 on four: SLB, ABM, MrNiceGuy and MrMix.
            PT.DifficultySet = 0f;
            BUL.DifficultySet = 0f;
            AC.DifficultySet = 0f;
            Prize.DifficultySet = 0f;
            Frank.DifficultySet = 0f;
            MathChild.DifficultySet = 0f;
            SLB.DifficultySet = 1f;
            Paranoia.DifficultySet = 0f;
            TEXE.DifficultySet = 0f;
            Zach.DifficultySet = 0f;
            Phonty.DifficultySet = 0f;
            Jakc.DifficultySet = 0f;
            NoirBaldi.DifficultySet = 0f;
            Logan.DifficultySet = 0f;
            SlappyMcBelterz.DifficultySet = 0f;
            SnippyScissorson.DifficultySet = 0f;
            IvyTomson.DifficultySet = 0f;
            WallaceGarman.DifficultySet = 0f;
            Jasper.DifficultySet = 0f;
            ABM.DifficultySet = 1f;
            DelilahDazzle.DifficultySet = 0f;
            MrNiceGuy.DifficultySet = 1f;
            MrMix.DifficultySet = 1f;
            Doggos.DifficultySet = 0f;
            Trey.DifficultySet = 0f;
            MockingGuy.DifficultySet = 0f;
            TheTest.DifficultySet = 0f;
            TMUS.DifficultySet = 0f;
            ThirtyOneP.DifficultySet = 0f;
        }
        else if (this.name == "Challenge3")
        {
            // Challenge3 sets 1 on seven: TEXE, Phonty, Jakc, MrNiceGuy, MrMix, Doggos and Trey.
            PT.DifficultySet = 0f;
            BUL.DifficultySet = 0f;
            AC.DifficultySet = 0f;
            Prize.DifficultySet = 0f;
            Frank.DifficultySet = 0f;
            MathChild.DifficultySet = 0f;
            SLB.DifficultySet = 0f;
            Paranoia.DifficultySet = 0f;
            TEXE.DifficultySet = 1f;
            Zach.DifficultySet = 0f;
            Phonty.DifficultySet = 1f;
            Jakc.DifficultySet = 1f;
            NoirBaldi.DifficultySet = 0f;
            Logan.DifficultySet = 0f;
            SlappyMcBelterz.DifficultySet = 0f;
            SnippyScissorson.DifficultySet = 0f;
            IvyTomson.DifficultySet = 0f;
            WallaceGarman.DifficultySet = 0f;
            Jasper.DifficultySet = 0f;
            ABM.DifficultySet = 0f;
            DelilahDazzle.DifficultySet = 0f;
            MrNiceGuy.DifficultySet = 1f;
            MrMix.DifficultySet = 1f;
            Doggos.DifficultySet = 1f;
            Trey.DifficultySet = 1f;
            MockingGuy.DifficultySet = 0f;
            TheTest.DifficultySet = 0f;
            TMUS.DifficultySet = 0f;
            ThirtyOneP.DifficultySet = 0f;
        }
        else if (this.name == "Challenge4")
        {
            // Challenge4 sets 1 on three: Phonty, MrMix and Doggos.
            PT.DifficultySet = 0f;
            BUL.DifficultySet = 0f;
            AC.DifficultySet = 0f;
            Prize.DifficultySet = 0f;
            Frank.DifficultySet = 0f;
            MathChild.DifficultySet = 0f;
            SLB.DifficultySet = 0f;
            Paranoia.DifficultySet = 0f;
            TEXE.DifficultySet = 0f;
            Zach.DifficultySet = 0f;
            Phonty.DifficultySet = 1f;
            Jakc.DifficultySet = 0f;
            NoirBaldi.DifficultySet = 0f;
            Logan.DifficultySet = 0f;
            SlappyMcBelterz.DifficultySet = 0f;
            SnippyScissorson.DifficultySet = 0f;
            IvyTomson.DifficultySet = 0f;
            WallaceGarman.DifficultySet = 0f;
            Jasper.DifficultySet = 0f;
            ABM.DifficultySet = 0f;
            DelilahDazzle.DifficultySet = 0f;
            MrNiceGuy.DifficultySet = 0f;
            MrMix.DifficultySet = 1f;
            Doggos.DifficultySet = 1f;
            Trey.DifficultySet = 0f;
            MockingGuy.DifficultySet = 0f;
            TheTest.DifficultySet = 0f;
            TMUS.DifficultySet = 0f;
            ThirtyOneP.DifficultySet = 0f;
        }
        else if (this.name == "Challenge5")
        {
            // Challenge5 sets 1 on six: SLB, Paranoia, SlappyMcBelterz, SnippyScissorson, ABM and
            // TMUS.
            PT.DifficultySet = 0f;
            BUL.DifficultySet = 0f;
            AC.DifficultySet = 0f;
            Prize.DifficultySet = 0f;
            Frank.DifficultySet = 0f;
            MathChild.DifficultySet = 0f;
            SLB.DifficultySet = 1f;
            Paranoia.DifficultySet = 1f;
            TEXE.DifficultySet = 0f;
            Zach.DifficultySet = 0f;
            Phonty.DifficultySet = 0f;
            Jakc.DifficultySet = 0f;
            NoirBaldi.DifficultySet = 0f;
            Logan.DifficultySet = 0f;
            SlappyMcBelterz.DifficultySet = 1f;
            SnippyScissorson.DifficultySet = 1f;
            IvyTomson.DifficultySet = 0f;
            WallaceGarman.DifficultySet = 0f;
            Jasper.DifficultySet = 0f;
            ABM.DifficultySet = 1f;
            DelilahDazzle.DifficultySet = 0f;
            MrNiceGuy.DifficultySet = 0f;
            MrMix.DifficultySet = 0f;
            Doggos.DifficultySet = 0f;
            Trey.DifficultySet = 0f;
            MockingGuy.DifficultySet = 0f;
            TheTest.DifficultySet = 0f;
            TMUS.DifficultySet = 1f;
            ThirtyOneP.DifficultySet = 0f;
        }
    }
}
