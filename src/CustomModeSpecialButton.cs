/*
 * Applies one bulk action to a fixed set of 29 on/off setting components when the attached Button
 * is clicked, and picks the action from this GameObject's own name. The same component can
 * therefore sit on several buttons, each named for the action it performs. Every action only
 * writes the DifficultySet float on each referenced component. The shown OnOff scripts then clamp,
 * display and save that value to PlayerPrefs in their own Update, so the label and the stored
 * setting change on the next frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CustomModeSpecialButton : MonoBehaviour
{ 
    /// <summary>
    /// Looked up in Start from the same GameObject, so that GameObject must carry a Button before
    /// the listener can be added.
    /// </summary>
    Button button;

    /// <summary>
    /// Targets assigned in the Inspector, one per setting. All 29 must be assigned, because each
    /// branch of SpecialButton writes to every one of them with no null check and stops at the
    /// first missing reference.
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

    /// <summary>
    /// Subscribes SpecialButton to the click, so clicks do nothing before Start has run.
    /// </summary>
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(SpecialButton);
    }

    /// <summary>
    /// Runs once per click and compares the GameObject name against three exact, case-sensitive
    /// strings. Any other name makes the click do nothing.
    /// </summary>
    void SpecialButton()
    {
        if (name == "AllOffButton") 
        {

            //ALL OFF
            PT.DifficultySet = 0f;
            // Writing 0 to every target makes each shown OnOff script show a red "Off" label and
            // store 0.
            BUL.DifficultySet = 0f;
            AC.DifficultySet = 0f;
            Prize.DifficultySet = 0f;
            Frank.DifficultySet = 0f;
            MathChild.DifficultySet = 0f;
            SLB.DifficultySet = 0f;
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
            ABM.DifficultySet = 0f;
            DelilahDazzle.DifficultySet = 0f;
            MrNiceGuy.DifficultySet = 0f;
            MrMix.DifficultySet = 0f;
            Doggos.DifficultySet = 0f;
            Trey.DifficultySet = 0f;
            MockingGuy.DifficultySet = 0f;
            TheTest.DifficultySet = 0f;
            TMUS.DifficultySet = 0f;
            ThirtyOneP.DifficultySet = 0f;
            //ALL OFF
        }
        else if (name == "AllOnButton")
        {
            //ALL ON
            PT.DifficultySet = 1f;
            // Writing 1 to every target makes the shown OnOff scripts show a green "On" label and
            // store 1.
            BUL.DifficultySet = 1f;
            AC.DifficultySet = 1f;
            Prize.DifficultySet = 1f;
            Frank.DifficultySet = 1f;
            MathChild.DifficultySet = 1f;
            SLB.DifficultySet = 1f;
            Paranoia.DifficultySet = 1f;
            TEXE.DifficultySet = 1f;
            Zach.DifficultySet = 1f;
            Phonty.DifficultySet = 1f;
            Jakc.DifficultySet = 1f;
            NoirBaldi.DifficultySet = 1f;
            Logan.DifficultySet = 1f;
            SlappyMcBelterz.DifficultySet = 1f;
            SnippyScissorson.DifficultySet = 1f;
            IvyTomson.DifficultySet = 1f;
            WallaceGarman.DifficultySet = 1f;
            Jasper.DifficultySet = 1f;
            ABM.DifficultySet = 1f;
            DelilahDazzle.DifficultySet = 1f;
            MrNiceGuy.DifficultySet = 1f;
            MrMix.DifficultySet = 1f;
            Doggos.DifficultySet = 1f;
            Trey.DifficultySet = 1f;
            MockingGuy.DifficultySet = 1f;
            TheTest.DifficultySet = 1f;
            TMUS.DifficultySet = 1f;
            ThirtyOneP.DifficultySet = 1f;
            //ALL ON
        }
        else if (name == "RandomizeButton") 
        {
            //ALL RANDOMIZE
            PT.DifficultySet = UnityEngine.Random.Range(0, 2);
            // The int overload of Random.Range excludes its upper bound, so Range(0, 2) yields
            // only 0 or 1, drawn separately for each target; one click might give PT 1, BUL 0 and
            // AC 0. The int converts to float on assignment.
            BUL.DifficultySet = UnityEngine.Random.Range(0, 2);
            AC.DifficultySet = UnityEngine.Random.Range(0, 2);
            Prize.DifficultySet = UnityEngine.Random.Range(0, 2);
            Frank.DifficultySet = UnityEngine.Random.Range(0, 2);
            MathChild.DifficultySet = UnityEngine.Random.Range(0, 2);
            SLB.DifficultySet = UnityEngine.Random.Range(0, 2);
            Paranoia.DifficultySet = UnityEngine.Random.Range(0, 2);
            TEXE.DifficultySet = UnityEngine.Random.Range(0, 2);
            Zach.DifficultySet = UnityEngine.Random.Range(0, 2);
            Phonty.DifficultySet = UnityEngine.Random.Range(0, 2);
            Jakc.DifficultySet = UnityEngine.Random.Range(0, 2);
            NoirBaldi.DifficultySet = UnityEngine.Random.Range(0, 2);
            Logan.DifficultySet = UnityEngine.Random.Range(0, 2);
            SlappyMcBelterz.DifficultySet = UnityEngine.Random.Range(0, 2);
            SnippyScissorson.DifficultySet = UnityEngine.Random.Range(0, 2);
            IvyTomson.DifficultySet = UnityEngine.Random.Range(0, 2);
            WallaceGarman.DifficultySet = UnityEngine.Random.Range(0, 2);
            Jasper.DifficultySet = UnityEngine.Random.Range(0, 2);
            ABM.DifficultySet = UnityEngine.Random.Range(0, 2);
            DelilahDazzle.DifficultySet = UnityEngine.Random.Range(0, 2);
            MrNiceGuy.DifficultySet = UnityEngine.Random.Range(0, 2);
            MrMix.DifficultySet = UnityEngine.Random.Range(0, 2);
            Doggos.DifficultySet = UnityEngine.Random.Range(0, 2);
            Trey.DifficultySet = UnityEngine.Random.Range(0, 2);
            MockingGuy.DifficultySet = UnityEngine.Random.Range(0, 2);
            TheTest.DifficultySet = UnityEngine.Random.Range(0, 2);
            TMUS.DifficultySet = UnityEngine.Random.Range(0, 2);
            ThirtyOneP.DifficultySet = UnityEngine.Random.Range(0, 2);
            
            //ALL RANDOMIZE
        }

    }

}
