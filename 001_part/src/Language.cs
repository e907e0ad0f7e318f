/*
 * Keeps one scene-surviving component that turns the saved language number into a static table of
 * button textures. Awake reads the "mylanguage" preference, copies that language's entry from each
 * of the 45 inspector arrays into finalButtonTextures, and then clears those arrays. A later
 * instance sees isCreated already set and destroys itself. Other code picks a new language by
 * assigning targetLanguage. Update then saves it, destroys this object, clears isCreated and asks
 * Menu to reload its scene, so the next instance to Awake rebuilds the table.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class Language : MonoBehaviour
{
    /// <summary>
    /// Index of the language whose textures are in finalButtonTextures; Update compares it with
    /// targetLanguage every frame.
    /// </summary>
    [NonSerialized]
    public static int currentLanguage;

    /// <summary>
    /// Language index requested by other code; a value different from currentLanguage starts the
    /// reload in Update.
    /// </summary>
    [NonSerialized]
    public static int targetLanguage;

    /// <summary>
    /// Shared across scene loads: true once an instance has built the table, so later instances
    /// destroy themselves in Awake.
    /// </summary>
    [NonSerialized]
    public static bool isCreated;

    /// <summary>
    /// Awake sets this to 44, which is the highest filled slot rather than the number of slots; the
    /// table is sized 44 + 5 = 49, so slots 45 to 48 stay null.
    /// </summary>
    [NonSerialized]
    public static int buttonsCount;

    private int languagesCount;

    private int selectedLanguage;

    /// <summary>
    /// Static table of the chosen language's textures, where slot n comes from the field whose name
    /// starts with _n_, e.g. slot 1 from _01_Play.
    /// </summary>
    [NonSerialized]
    public static Texture2D[] finalButtonTextures;

    /// <summary>
    /// Each of these arrays is indexed by language number 0 to 7, the range Menu maps locales to.
    /// Each needs at least eight entries, because Awake reads the saved index and then clears
    /// indices 0 through 7.
    /// </summary>
    public Texture2D[] _00_Language;

    public Texture2D[] _01_Play;

    public Texture2D[] _02_Options;

    public Texture2D[] _03_Highscore;

    public Texture2D[] _04_Tilt;

    public Texture2D[] _05_Auto;

    public Texture2D[] _06_Manual;

    public Texture2D[] _07_Touch;

    public Texture2D[] _08_Back;

    public Texture2D[] _09_Menu;

    public Texture2D[] _10_Paint;

    public Texture2D[] _11_Tyres;

    public Texture2D[] _12_Upgrade;

    public Texture2D[] _13_Speed;

    public Texture2D[] _14_Handling;

    public Texture2D[] _15_Braking;

    public Texture2D[] _16_Buy;

    public Texture2D[] _17_Cancel;

    public Texture2D[] _18_Getcoins;

    public Texture2D[] _19_Mainmenu;

    public Texture2D[] _20_Garage;

    public Texture2D[] _21_Playagain;

    public Texture2D[] _22_Restart;

    public Texture2D[] _23_Resume;

    public Texture2D[] _24_On;

    public Texture2D[] _25_Off;

    public Texture2D[] _26_PlayNext;

    public Texture2D[] _27_Ok;

    public Texture2D[] _28_LabelsBg;

    public Texture2D[] _29_YourScore;

    public Texture2D[] _30_TotalDistance;

    public Texture2D[] _31_KeepAbove100;

    public Texture2D[] _32_CloseOvertakes;

    public Texture2D[] _33_TotalCash;

    public Texture2D[] _34_UnlockCar;

    public Texture2D[] _35_UnlockPaint;

    public Texture2D[] _36_UnlockTyre;

    public Texture2D[] _37_UnlockSpeed;

    public Texture2D[] _38_UnlockHandle;

    public Texture2D[] _39_UnlockBraking;

    public Texture2D[] _40_UnlockTheme;

    public Texture2D[] _41_UnlockCash;

    public Texture2D[] _42_UpgradeBars;

    public Texture2D[] _43_OptionScreen;

    public Texture2D[] _44_BestScore;

    public virtual void Awake()
    {
        bool self = true;
        // This runs on duplicates too, which are destroyed just below.
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
        Language.buttonsCount = 44;
        // Falls back to 0 when the key is missing. A saved index past any array's length throws at
        // the copies below.
        selectedLanguage = PlayerPrefs.GetInt("mylanguage", 0);
        // Keeping both values equal means Update sees no pending change. Even a duplicate resets
        // them to the saved value before destroying itself.
        Language.currentLanguage = selectedLanguage;
        Language.targetLanguage = selectedLanguage;
        if (Language.isCreated == self)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        else
        {
            Language.isCreated = true;
            // Holds 49 slots, of which only 0 to 44 are filled below.
            Language.finalButtonTextures = new Texture2D[Language.buttonsCount + 5];
            Language.finalButtonTextures[0] = _00_Language[selectedLanguage];
            Language.finalButtonTextures[1] = _01_Play[selectedLanguage];
            Language.finalButtonTextures[2] = _02_Options[selectedLanguage];
            Language.finalButtonTextures[3] = _03_Highscore[selectedLanguage];
            Language.finalButtonTextures[4] = _04_Tilt[selectedLanguage];
            Language.finalButtonTextures[5] = _05_Auto[selectedLanguage];
            Language.finalButtonTextures[6] = _06_Manual[selectedLanguage];
            Language.finalButtonTextures[7] = _07_Touch[selectedLanguage];
            Language.finalButtonTextures[8] = _08_Back[selectedLanguage];
            Language.finalButtonTextures[9] = _09_Menu[selectedLanguage];
            Language.finalButtonTextures[10] = _10_Paint[selectedLanguage];
            Language.finalButtonTextures[11] = _11_Tyres[selectedLanguage];
            Language.finalButtonTextures[12] = _12_Upgrade[selectedLanguage];
            Language.finalButtonTextures[13] = _13_Speed[selectedLanguage];
            Language.finalButtonTextures[14] = _14_Handling[selectedLanguage];
            Language.finalButtonTextures[15] = _15_Braking[selectedLanguage];
            Language.finalButtonTextures[16] = _16_Buy[selectedLanguage];
            Language.finalButtonTextures[17] = _17_Cancel[selectedLanguage];
            Language.finalButtonTextures[18] = _18_Getcoins[selectedLanguage];
            Language.finalButtonTextures[19] = _19_Mainmenu[selectedLanguage];
            Language.finalButtonTextures[20] = _20_Garage[selectedLanguage];
            Language.finalButtonTextures[21] = _21_Playagain[selectedLanguage];
            Language.finalButtonTextures[22] = _22_Restart[selectedLanguage];
            Language.finalButtonTextures[23] = _23_Resume[selectedLanguage];
            Language.finalButtonTextures[24] = _24_On[selectedLanguage];
            Language.finalButtonTextures[25] = _25_Off[selectedLanguage];
            Language.finalButtonTextures[26] = _26_PlayNext[selectedLanguage];
            Language.finalButtonTextures[27] = _27_Ok[selectedLanguage];
            Language.finalButtonTextures[28] = _28_LabelsBg[selectedLanguage];
            Language.finalButtonTextures[29] = _29_YourScore[selectedLanguage];
            Language.finalButtonTextures[30] = _30_TotalDistance[selectedLanguage];
            Language.finalButtonTextures[31] = _31_KeepAbove100[selectedLanguage];
            Language.finalButtonTextures[32] = _32_CloseOvertakes[selectedLanguage];
            Language.finalButtonTextures[33] = _33_TotalCash[selectedLanguage];
            Language.finalButtonTextures[34] = _34_UnlockCar[selectedLanguage];
            Language.finalButtonTextures[35] = _35_UnlockPaint[selectedLanguage];
            Language.finalButtonTextures[36] = _36_UnlockTyre[selectedLanguage];
            Language.finalButtonTextures[37] = _37_UnlockSpeed[selectedLanguage];
            Language.finalButtonTextures[38] = _38_UnlockHandle[selectedLanguage];
            Language.finalButtonTextures[39] = _39_UnlockBraking[selectedLanguage];
            Language.finalButtonTextures[40] = _40_UnlockTheme[selectedLanguage];
            Language.finalButtonTextures[41] = _41_UnlockCash[selectedLanguage];
            Language.finalButtonTextures[42] = _42_UpgradeBars[selectedLanguage];
            Language.finalButtonTextures[43] = _43_OptionScreen[selectedLanguage];
            Language.finalButtonTextures[44] = _44_BestScore[selectedLanguage];
            // Clears indices 0 to 7 of every source array, so only the static table keeps the
            // chosen textures from this component. Any array shorter than eight throws here.
            for (int i = 0; i <= 7; i++)
            {
                _00_Language[i] = null;
                _01_Play[i] = null;
                _02_Options[i] = null;
                _03_Highscore[i] = null;
                _04_Tilt[i] = null;
                _05_Auto[i] = null;
                _06_Manual[i] = null;
                _07_Touch[i] = null;
                _08_Back[i] = null;
                _09_Menu[i] = null;
                _10_Paint[i] = null;
                _11_Tyres[i] = null;
                _12_Upgrade[i] = null;
                _13_Speed[i] = null;
                _14_Handling[i] = null;
                _15_Braking[i] = null;
                _16_Buy[i] = null;
                _17_Cancel[i] = null;
                _18_Getcoins[i] = null;
                _19_Mainmenu[i] = null;
                _20_Garage[i] = null;
                _21_Playagain[i] = null;
                _22_Restart[i] = null;
                _23_Resume[i] = null;
                _24_On[i] = null;
                _25_Off[i] = null;
                _26_PlayNext[i] = null;
                _27_Ok[i] = null;
                _28_LabelsBg[i] = null;
                _29_YourScore[i] = null;
                _30_TotalDistance[i] = null;
                _31_KeepAbove100[i] = null;
                _32_CloseOvertakes[i] = null;
                _33_TotalCash[i] = null;
                _34_UnlockCar[i] = null;
                _35_UnlockPaint[i] = null;
                _36_UnlockTyre[i] = null;
                _37_UnlockSpeed[i] = null;
                _38_UnlockHandle[i] = null;
                _39_UnlockBraking[i] = null;
                _40_UnlockTheme[i] = null;
                _41_UnlockCash[i] = null;
                _42_UpgradeBars[i] = null;
                _43_OptionScreen[i] = null;
                _44_BestScore[i] = null;
            }
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Language.currentLanguage != Language.targetLanguage)
        {
            // Destroy takes effect at the end of the frame, while the static fields change at
            // once. Clearing isCreated lets the next Language to Awake build a fresh table from
            // the index saved on the next line.
            UnityEngine.Object.Destroy(transform.gameObject);
            Language.isCreated = false;
            PlayerPrefs.SetInt("mylanguage", Language.targetLanguage);
            Language.currentLanguage = Language.targetLanguage;
            // Code 3 makes a running Menu play its closing tween and reload the "Menu" scene
            // through navigatenow.
            Menu.navigate = 3;
        }
    }

    public virtual void Main()
    {
    }
}
