/*
 * Plays looping background music from one object that survives scene loads, with duplicates
 * destroyed in Awake. Start reads the music option and adds a looping AudioSource for bgMusic.
 * Each frame, when music is on (1) and targetMusicFlag differs from currentMusicFlag, "menu"
 * starts playback and "game" stops it. When music is off (2), playback stops.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class MusicPlayingScipt : MonoBehaviour
{
    public AudioClip bgMusic;

    private AudioSource backgroungMusic;

    [NonSerialized]
    public static string currentMusicFlag;

    [NonSerialized]
    public static string targetMusicFlag;

    /// <summary>
    /// Read from option3 only in Start; other code must assign this field for a change to apply at
    /// once.
    /// </summary>
    [NonSerialized]
    public static int isMusicOn;

    [NonSerialized]
    public static bool isCreated;

    public virtual void Awake()
    {
        bool self = true;
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
        // A duplicate still runs the next line, which leaves isCreated true.
        if (MusicPlayingScipt.isCreated == self)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }

        MusicPlayingScipt.isCreated = true;
    }

    public virtual void Start()
    {
        MusicPlayingScipt.isMusicOn = PlayerPrefs.GetInt("option3");
        backgroungMusic = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        backgroungMusic.loop = true;
        backgroungMusic.playOnAwake = true;
        backgroungMusic.clip = bgMusic;
        backgroungMusic.volume = 0.7f;
        backgroungMusic.pitch = (float)1;
        backgroungMusic.rolloffMode = AudioRolloffMode.Linear;
    }

    public virtual void Update()
    {
        bool self = true;
        // Acting only on a flag change avoids calling Play every frame, which would restart the
        // clip.
        if (MusicPlayingScipt.isMusicOn == 1 && MusicPlayingScipt.currentMusicFlag != MusicPlayingScipt.targetMusicFlag)
        {
            if (MusicPlayingScipt.targetMusicFlag == "menu")
            {
                backgroungMusic.Play();
            }

            if (MusicPlayingScipt.targetMusicFlag == "game")
            {
                backgroungMusic.Stop();
            }

            MusicPlayingScipt.currentMusicFlag = MusicPlayingScipt.targetMusicFlag;
        }

        // Clearing currentMusicFlag makes the next frame with music set back to 1 see a mismatch
        // and restart "menu" music.
        if (MusicPlayingScipt.isMusicOn == 2 && backgroungMusic.isPlaying == self)
        {
            backgroungMusic.Stop();
            MusicPlayingScipt.currentMusicFlag = string.Empty;
        }
    }

    public virtual void Main()
    {
    }
}
