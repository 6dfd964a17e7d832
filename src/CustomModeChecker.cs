/*
 * Loads the saved custom mode settings for the current scene. Start copies the "CustomMode" string
 * from PlayerPrefs into gc. Every frame while that string is "True", Update rereads 29 float flags
 * from PlayerPrefs into the public fields, which CharacterSpawnChanceScript tests against 1 and 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomModeChecker : MonoBehaviour
{
    /// <summary>
    /// Its CustomMode string is written here in Start and decides whether Update loads anything.
    /// </summary>
    public GameControllerScript gc;

    public float PT;
    public float BUL;
    public float Crafters;
    public float FirstPrize;
    public float Frank;
    public float MathChild;
    public float SLB;
    public float Paranoia;
    public float TEXE;
    public float Zach;
    public float Phonty;
    public float Jakc;
    public float NoirBaldi;
    public float Logan;
    public float SlappyMcBelterz;
    public float SnippyScissorson;
    public float IvyTomson;
    public float WallaceGarman;
    public float Jasper;
    public float ABM;
    public float DelilahDazzle;
    public float MrNiceGuy;
    public float MrMix;
    public float Doggos;
    public float Trey;
    public float MockingGuy;
    public float TheTest;
    public float TMUS;
    public float ThirtyOneP;

    void Start()
    {
        // A missing key yields an empty string, so custom mode stays off and the fields below keep
        // their inspector values.
        gc.CustomMode = PlayerPrefs.GetString("CustomMode");
    }

    void Update()
    {
        // Because the flags are read every frame, a PlayerPrefs change made during play shows up
        // in these fields on the next Update.
        if (gc.CustomMode == "True")
        {
            // GetFloat returns 0 for a missing key, which CharacterSpawnChanceScript treats
            // exactly like a saved 0. The keys mostly match the field names, but Crafters reads
            // "ACOnOff" and FirstPrize reads "PrizeOnOff".
            PT = PlayerPrefs.GetFloat("PTOnOff");
            BUL = PlayerPrefs.GetFloat("BULOnOff");
            Crafters = PlayerPrefs.GetFloat("ACOnOff");
            FirstPrize = PlayerPrefs.GetFloat("PrizeOnOff");
            Frank = PlayerPrefs.GetFloat("FrankOnOff");
            MathChild = PlayerPrefs.GetFloat("MathChildOnOff");
            SLB = PlayerPrefs.GetFloat("SLBOnOff");
            Paranoia = PlayerPrefs.GetFloat("ParanoiaOnOff");
            TEXE = PlayerPrefs.GetFloat("TEXEOnOff");
            Zach = PlayerPrefs.GetFloat("ZachOnOff");
            Phonty = PlayerPrefs.GetFloat("PhontyOnOff");
            Jakc = PlayerPrefs.GetFloat("JakcOnOff");
            NoirBaldi = PlayerPrefs.GetFloat("NoirBaldiOnOff");
            Logan = PlayerPrefs.GetFloat("LoganOnOff");
            SlappyMcBelterz = PlayerPrefs.GetFloat("SlappyMcBelterzOnOff");
            SnippyScissorson = PlayerPrefs.GetFloat("SnippyScissorsonOnOff");
            IvyTomson = PlayerPrefs.GetFloat("IvyTomsonOnOff");
            WallaceGarman = PlayerPrefs.GetFloat("WallaceGarmanOnOff");
            Jasper = PlayerPrefs.GetFloat("JasperOnOff");
            ABM = PlayerPrefs.GetFloat("ABMOnOff");
            DelilahDazzle = PlayerPrefs.GetFloat("DelilahDazzleOnOff");
            MrNiceGuy = PlayerPrefs.GetFloat("MrNiceGuyOnOff");
            MrMix = PlayerPrefs.GetFloat("MrMixOnOff");
            Doggos = PlayerPrefs.GetFloat("DoggosOnOff");
            Trey = PlayerPrefs.GetFloat("TreyOnOff");
            MockingGuy = PlayerPrefs.GetFloat("MockingGuyOnOff");
            TheTest = PlayerPrefs.GetFloat("TheTestOnOff");
            TMUS = PlayerPrefs.GetFloat("TMUSOnOff");
            ThirtyOneP = PlayerPrefs.GetFloat("ThirtyOnePOnOff");
        }
    }
}
