/*
 * Runs the cash shop screen. Start fills the four pack sizes and prices at indices 1 to 4, builds
 * a price label over each button, and builds a cash total from the "availableCash" preference and
 * a hidden alert label. It then slides the frames open. Other code drives the screen through
 * static fields. navigate leads to scene changes as in Menu. cashBoughtFlag is read each Update:
 * -1 shows the hiding background, 1 closes the alert, and values over 100 refresh the cash
 * display. SmoothMoveSides is a coroutine that eases a GUITexture toward a point with a shrinking
 * step each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class Shop : MonoBehaviour
{
    public GUITexture btn1;

    public GUITexture btn2;

    public GUITexture btn3;

    public GUITexture btn4;

    public GUITexture frameRight;

    public GUITexture frameLeft;

    [NonSerialized]
    public static int navigate;

    [NonSerialized]
    public static int navigateBackUp;

    public AudioClip closeSound;

    public AudioClip bonusSound;

    private AKLabel cashLabel;

    private int availableCash;

    public Transform alertGroup;

    public Transform hideBg;

    public Transform labelPrefab;

    private AKLabel alertLabel;

    /// <summary>
    /// Indexed 1 to 4 to match btn1 to btn4. Index 0 and indices 5 to 9 stay 0.
    /// </summary>
    [NonSerialized]
    public static int[] cashPack;

    [NonSerialized]
    public static float[] packPrice;

    /// <summary>
    /// Status written by other code: -1 shows hideBg until it changes, 1 closes the alert, over 100
    /// reloads the cash, 0 hides hideBg. Values from 2 to 100 and below -1 do nothing and stay set.
    /// </summary>
    [NonSerialized]
    public static int cashBoughtFlag;

    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("option4") == 2)
        {
            audio.volume = (float)0;
        }

        alertGroup.active = false;
        hideBg.active = false;
        Shop.cashPack = new int[10];
        Shop.cashPack[1] = 45000;
        Shop.cashPack[2] = 100000;
        Shop.cashPack[3] = 175000;
        Shop.cashPack[4] = 250000;
        Shop.packPrice = new float[10];
        Shop.packPrice[1] = 0.99f;
        Shop.packPrice[2] = 1.99f;
        Shop.packPrice[3] = 2.99f;
        Shop.packPrice[4] = 3.99f;
        Shop.cashBoughtFlag = 0;
        // Integer division scales the size to screen width, with a floor of 12. A width of 1024
        // gives 20, and a width of 480 gives 9600 / 1024 = 9, which becomes 12.
        int textSize = 20 * Screen.width / 1024;
        if (textSize < 12)
        {
            textSize = 12;
        }

        // Turns the button's bottom-left pixel inset into centre-origin coordinates: x is the
        // button's centre, and y is its bottom edge plus 2.5% of the screen height. For a width of
        // 1024 and an inset x of 100 with width 200, x = -512 + 200 = -312. The text reads "45000
        // - $0.99".
        AKLabel cashBtn1 = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn1.pixelInset.x + btn1.pixelInset.width / 2f), -Screen.height / 2f + btn1.pixelInset.y + Screen.height * 0.025f, (float)1), string.Format("{0:F0} - ${1:F2}", Shop.cashPack[1], Shop.packPrice[1]), textSize);
        cashBtn1.setAnchor(TextAnchor.MiddleCenter);
        cashBtn1.setAlignment(TextAlignment.Center);
        cashBtn1.setColor(new Color(0.039215688f, 0.039215688f, 0.039215688f, (float)1));
        AKLabel cashBtn2 = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn2.pixelInset.x + btn2.pixelInset.width / 2f), -Screen.height / 2f + btn2.pixelInset.y + Screen.height * 0.025f, (float)1), string.Format("{0:F0} - ${1:F2}", Shop.cashPack[2], Shop.packPrice[2]), textSize);
        cashBtn2.setAnchor(TextAnchor.MiddleCenter);
        cashBtn2.setAlignment(TextAlignment.Center);
        cashBtn2.setColor(new Color(0.039215688f, 0.039215688f, 0.039215688f, (float)1));
        AKLabel cashBtn3 = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn3.pixelInset.x + btn3.pixelInset.width / 2f), -Screen.height / 2f + btn3.pixelInset.y + Screen.height * 0.025f, (float)1), string.Format("{0:F0} - ${1:F2}", Shop.cashPack[3], Shop.packPrice[3]), textSize);
        cashBtn3.setAnchor(TextAnchor.MiddleCenter);
        cashBtn3.setAlignment(TextAlignment.Center);
        cashBtn3.setColor(new Color(0.039215688f, 0.039215688f, 0.039215688f, (float)1));
        AKLabel cashBtn4 = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn4.pixelInset.x + btn4.pixelInset.width / 2f), -Screen.height / 2f + btn4.pixelInset.y + Screen.height * 0.025f, (float)1), string.Format("{0:F0} - ${1:F2}", Shop.cashPack[4], Shop.packPrice[4]), textSize);
        cashBtn4.setAnchor(TextAnchor.MiddleCenter);
        cashBtn4.setAlignment(TextAlignment.Center);
        cashBtn4.setColor(new Color(0.039215688f, 0.039215688f, 0.039215688f, (float)1));
        int sh = 25 * Screen.width / 1024;
        availableCash = PlayerPrefs.GetInt("availableCash", 0);
        // The y value uses integer arithmetic before the cast, so a height of 640 gives 140 * 640
        // / 320 = 280.
        cashLabel = new AKLabel(labelPrefab, new Vector3(Screen.width / 2f - textSize * 5, (float)(140 * Screen.height / 320), (float)1), string.Format("{0:F0}", availableCash), textSize * 1.3f);
        cashLabel.setAnchor(TextAnchor.MiddleCenter);
        cashLabel.setAlignment(TextAlignment.Center);
        alertLabel = new AKLabel(labelPrefab, new Vector3((float)0, Screen.height * 0.1f, (float)7), string.Format("PURCHASE SUCCESSFULL", 1231), textSize * 1.3f);
        alertLabel.setAnchor(TextAnchor.MiddleCenter);
        alertLabel.setAlignment(TextAlignment.Center);
        // Starts hidden; only Update's case for flag 1 touches it again, hiding it.
        alertLabel.setActive(false);
        audio.PlayOneShot(closeSound);
        iTween.MoveTo(frameRight.gameObject, iTween.Hash(new object[] { "position", new Vector3(1, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f }));
        iTween.MoveTo(frameLeft.gameObject, iTween.Hash(new object[] { "position", new Vector3(-1, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f }));
    }

    public virtual void updateCash()
    {
        availableCash = PlayerPrefs.GetInt("availableCash", 0);
        cashLabel.setString(string.Format("{0:F0}", availableCash));
        audio.PlayOneShot(bonusSound);
    }

    public virtual IEnumerator SmoothMoveSides(GUITexture image, Vector2 endpos, float seconds)
    {
        // Number of steps, one per yield. A fractional value runs the loop ceil(frame) times.
        float frame = seconds * 60;
        // A zero distance counts as -1; the step is then 0, so the clamps never change that axis.
        int dirX = ((((endpos.x - image.guiTexture.pixelInset.x) <= 0)
            ? -1
            : 1));
        int dirY = ((((endpos.y - image.guiTexture.pixelInset.y) <= 0)
            ? -1
            : 1));
        // Divides the distance by the triangular number frame(frame-1)/2, and step k moves smalldx
        // * frame, with frame counting down. The steps add up to more than the distance, so the
        // clamps below stop at endpos. For 0.1 s, frame is 6, and a distance of 150 gives a unit
        // of 10. The moves are 60, 50 and 40, reaching 150, and the last three are clamped. A
        // frame of 1 makes the divisor zero.
        float smalldx = ((endpos.x - image.guiTexture.pixelInset.x) / (frame * (frame - 1) / 2));
        float smalldy = ((endpos.y - image.guiTexture.pixelInset.y) / (frame * (frame - 1) / 2));
        float diff = Time.time;
        while (frame > 0)
        {
            Vector2 newpos = new Vector2(image.guiTexture.pixelInset.x + (smalldx * frame), image.guiTexture.pixelInset.y + (smalldy * frame));
            if (dirX == 1 && newpos.x > endpos.x)
            {
                newpos.x = endpos.x;
            }

            if (dirX == -1 && newpos.x < endpos.x)
            {
                newpos.x = endpos.x;
            }

            if (dirY == 1 && newpos.y > endpos.y)
            {
                newpos.y = endpos.y;
            }

            if (dirY == -1 && newpos.y < endpos.y)
            {
                newpos.y = endpos.y;
            }

            // pixelInset returns a Rect copy, so each axis is edited on a copy and written back.
            Rect inset = image.guiTexture.pixelInset;
            inset.x = newpos.x;
            image.guiTexture.pixelInset = inset;
            inset = image.guiTexture.pixelInset;
            inset.y = newpos.y;
            image.guiTexture.pixelInset = inset;
            yield return null;
            frame -= 1;
        }
    }

    public virtual void navigatenow()
    {
        if (Shop.navigateBackUp == 1)
        {
            Application.LoadLevel("Menu");
            Shop.navigateBackUp = 0;
        }

        if (Shop.navigateBackUp == 2)
        {
            Application.LoadLevel("VehicleSelection");
            Shop.navigateBackUp = 0;
        }
    }

    public virtual void checkNavigationButtons()
    {
        if (Shop.navigate != 0)
        {
            Shop.navigateBackUp = Shop.navigate;
            Shop.navigate = 0;
            audio.PlayOneShot(closeSound);
            iTween.MoveTo(frameRight.gameObject, iTween.Hash(new object[] { "position", new UnityEngine.Vector3(0, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", gameObject, "oncomplete", "navigatenow" }));
            iTween.MoveTo(frameLeft.gameObject, iTween.Hash(new object[] { "position", new UnityEngine.Vector3(0, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f }));
        }
    }

    public virtual void Update()
    {
        checkNavigationButtons();
        // This branch resets the flag to 0, so the flag-0 branch below runs in the same frame as
        // well.
        if (Shop.cashBoughtFlag > 100)
        {
            updateCash();
            hideBg.active = false;
            Shop.cashBoughtFlag = 0;
        }

        if (Shop.cashBoughtFlag == 1)
        {
            alertGroup.active = false;
            alertLabel.setActive(false);
            hideBg.active = false;
            Shop.cashBoughtFlag = 0;
        }

        // Nothing here resets the flag, so hideBg stays shown until other code sets another value.
        if (Shop.cashBoughtFlag == -1)
        {
            hideBg.active = true;
        }

        if (Shop.cashBoughtFlag == 0)
        {
            hideBg.active = false;
        }
    }

    public virtual void Main()
    {
    }
}
