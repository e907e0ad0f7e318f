/*
 * Runs the main menu screen. On Awake it requests menu music and, on first run, writes default
 * options and a language index taken from the saved locale prefix. Start slides the two frames
 * open and creates the ad prefab. Other code sets the static navigate code. Update hands it to
 * checkNavigationButtons, which slides the frames shut and has iTween call navigatenow to load the
 * matching scene.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
    public GUITexture frameRight;

    public GUITexture frameLeft;

    /// <summary>
    /// Request code written by other code: 1 is VehicleSelection, 2 is Options and 3 reloads Menu.
    /// It is consumed on the next Update.
    /// </summary>
    [NonSerialized]
    public static int navigate;

    /// <summary>
    /// Holds the request while the 0.3 s closing tween runs, because navigate is reset at once.
    /// </summary>
    [NonSerialized]
    public static int navigateBackUp;

    public AudioClip closeSound;

    public Transform Ad_Mob_prefab;

    public virtual void Awake()
    {
        // MusicPlayingScipt's Update plays the background music when this flag differs from its
        // current one and music is on.
        MusicPlayingScipt.targetMusicFlag = "menu";
        // An option4 value of 2 mutes this screen's AudioSource. A missing key reads 0, so nothing
        // is muted.
        if (PlayerPrefs.GetInt("option4") == 2)
        {
            audio.volume = (float)0;
        }

        // Reads a saved "language" string with "" as fallback; "" matches no prefix, so
        // mylanguage is then left unset and Language falls back to 0.
        string currentLanguage = PlayerPrefs.GetString("language", "");
        // option1 reads 0 only when it was never saved, and setting it to 1 makes this block run
        // once. The prefix tests are separate, but the two-letter prefixes differ, so at most one
        // sets mylanguage; for example "fr-FR" gives 1.
        if (PlayerPrefs.GetInt("option1") == 0)
        {
            PlayerPrefs.SetInt("option1", 1);
            PlayerPrefs.SetInt("option2", 1);
            PlayerPrefs.SetInt("option3", 1);
            PlayerPrefs.SetInt("option4", 1);
            //English				
            if (currentLanguage.StartsWith("en"))
            {
                PlayerPrefs.SetInt("mylanguage", 0);
            }

            //french				
            if (currentLanguage.StartsWith("fr"))
            {
                PlayerPrefs.SetInt("mylanguage", 1);
            }

            //german				
            if (currentLanguage.StartsWith("de"))
            {
                PlayerPrefs.SetInt("mylanguage", 2);
            }

            //italian				
            if (currentLanguage.StartsWith("it"))
            {
                PlayerPrefs.SetInt("mylanguage", 3);
            }

            //spanish				
            if (currentLanguage.StartsWith("es"))
            {
                PlayerPrefs.SetInt("mylanguage", 4);
            }

            //chinese				
            if (currentLanguage.StartsWith("zh"))
            {
                PlayerPrefs.SetInt("mylanguage", 5);
            }

            //japanese				
            if (currentLanguage.StartsWith("ja"))
            {
                PlayerPrefs.SetInt("mylanguage", 6);
            }

            //arab				
            if (currentLanguage.StartsWith("ar"))
            {
                PlayerPrefs.SetInt("mylanguage", 7);
            }
        }
    }

    public virtual void Start()
    {
        Application.targetFrameRate = 60;
        audio.PlayOneShot(closeSound);
        // Slides the frames from x 0 out to x 1 and x -1 over 0.5 s, the reverse of the closing
        // tween. Both frames take frameRight's pixelInset.y as y.
        iTween.MoveTo(frameRight.gameObject, iTween.Hash(new object[] { "position", new UnityEngine.Vector3(1, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f }));
        iTween.MoveTo(frameLeft.gameObject, iTween.Hash(new object[] { "position", new UnityEngine.Vector3(-1, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f }));
        // A new ad instance is placed at the origin each time Start runs.
        Transform adinstance = (Transform)UnityEngine.Object.Instantiate(Ad_Mob_prefab, UnityEngine.Vector3.zero, Quaternion.identity);
    }

    public virtual void navigatenow()
    {
        // Called by iTween when the closing tween ends. A code other than 1 to 3 loads nothing and
        // leaves navigateBackUp as it is.
        if (Menu.navigateBackUp == 1)
        {
            Application.LoadLevel("VehicleSelection");
            Menu.navigateBackUp = 0;
        }

        if (Menu.navigateBackUp == 2)
        {
            Application.LoadLevel("Options");
            Menu.navigateBackUp = 0;
        }

        if (Menu.navigateBackUp == 3)
        {
            Application.LoadLevel("Menu");
            Menu.navigateBackUp = 0;
        }
    }

    public virtual void checkNavigationButtons()
    {
        if (Menu.navigate != 0)
        {
            Menu.navigateBackUp = Menu.navigate;
            Menu.navigate = 0;
            audio.PlayOneShot(closeSound);
            // Only the right frame's tween carries the oncomplete callback, so navigatenow runs
            // once, after 0.3 s.
            iTween.MoveTo(frameRight.gameObject, iTween.Hash(new object[] { "position", new UnityEngine.Vector3(0, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", gameObject, "oncomplete", "navigatenow" }));
            iTween.MoveTo(frameLeft.gameObject, iTween.Hash(new object[] { "position", new UnityEngine.Vector3(0, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f }));
        }
    }

    public virtual void Update()
    {
        checkNavigationButtons();
    }

    public virtual void Main()
    {
    }
}
