/*
 * Runs the options screen with the same slide-in and slide-out frame handling as Menu. Other code
 * sets navigate: 1 goes back to Menu and 2 goes to VehicleSelection. Before the closing sound
 * plays, the sound option is read again, so a change made on this screen applies to the exit
 * sound.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class Options : MonoBehaviour
{
    public GUITexture frameRight;

    public GUITexture frameLeft;

    /// <summary>
    /// Request code written by other code and consumed on the next Update; navigateBackUp keeps it
    /// until the tween finishes.
    /// </summary>
    [NonSerialized]
    public static int navigate;

    [NonSerialized]
    public static int navigateBackUp;

    public AudioClip closeSound;

    public virtual void Start()
    {
        // An option4 value of 2 mutes this screen's AudioSource.
        if (PlayerPrefs.GetInt("option4") == 2)
        {
            audio.volume = (float)0;
        }

        Application.targetFrameRate = 60;
        audio.PlayOneShot(closeSound);
        iTween.MoveTo(frameRight.gameObject, iTween.Hash(new object[] { "position", new UnityEngine.Vector3(1, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f }));
        iTween.MoveTo(frameLeft.gameObject, iTween.Hash(new object[] { "position", new UnityEngine.Vector3(-1, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f }));
    }

    public virtual void navigatenow()
    {
        if (Options.navigateBackUp == 1)
        {
            Application.LoadLevel("Menu");
            Options.navigateBackUp = 0;
        }

        if (Options.navigateBackUp == 2)
        {
            Application.LoadLevel("VehicleSelection");
            Options.navigateBackUp = 0;
        }
    }

    public virtual void checkNavigationButtons()
    {
        if (Options.navigate != 0)
        {
            Options.navigateBackUp = Options.navigate;
            Options.navigate = 0;
            // Sets the volume from the current option4 value, 1 for full and 2 for silent. Any
            // other value keeps the volume set in Start.
            if (PlayerPrefs.GetInt("option4") == 1)
            {
                audio.volume = (float)1;
            }

            if (PlayerPrefs.GetInt("option4") == 2)
            {
                audio.volume = (float)0;
            }

            audio.PlayOneShot(closeSound);
            // Only this tween calls back navigatenow, 0.3 s later.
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
