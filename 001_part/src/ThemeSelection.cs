/*
 * Runs the theme screen: Start reads the saved cash, builds a cash label and a hidden alert label,
 * and slides the two frame halves apart. Each Update first checks the static navigate value that
 * other scripts set. A nonzero value moves into navigateBackUp and the frames slide shut; iTween
 * then calls navigatenow, which loads VehicleSelection for 1 or Shop for 3. Buying goes through
 * buyThemeFlag and currentPurchase: flag 1 shows the alert with the price, flag 2 spends the cash
 * if it covers the price and saves the theme as owned, and flag 0 hides the alert.
 */
using System;
using UnityEngine;

[Serializable]
public class ThemeSelection : MonoBehaviour
{
    public GUITexture frameRight;

    public GUITexture frameLeft;

    [NonSerialized]
    public static int navigate;

    [NonSerialized]
    public static int navigateBackUp;

    /// <summary>
    /// 1 opens the buy alert for currentPurchase, 2 confirms it and 0 cancels.
    /// </summary>
    [NonSerialized]
    public static int buyThemeFlag;

    [NonSerialized]
    public static int currentPurchase;

    public AudioClip closeSound;

    public AudioClip cashSound;

    public Transform alertGroup;

    public Transform labelPrefab;

    private AKLabel cashLabel;

    private AKLabel alertLabel;

    /// <summary>
    /// A copy of the saved "availableCash" pref; after a purchase it is read back from the prefs,
    /// so the field, the label and the saved value agree.
    /// </summary>
    private int availableCash;

    private int[] themePrice;

    public virtual void Awake()
    {
        // Indexed by theme number 1 to 4; theme 1 is free.
        this.themePrice = new int[5];
        this.themePrice[1] = 0;
        this.themePrice[2] = 10000;
        this.themePrice[3] = 20000;
        this.themePrice[4] = 30000;
    }

    public virtual void Start()
    {
        // An option4 value of 2 mutes this object's audio source, and the one-shot sounds played
        // through it later in this script are silent too.
        if (PlayerPrefs.GetInt("option4") == 2)
        {
            audio.volume = (float)0;
        }

        alertGroup.active = false;
        ThemeSelection.buyThemeFlag = 0;
        // Scales 20 px at a 1024-wide screen with integer division; a 480-wide screen gives 20 *
        // 480 / 1024 = 9, which the floor below raises to 12.
        int textSize = 20 * Screen.width / 1024;
        if (textSize < 12)
        {
            textSize = 12;
        }

        availableCash = PlayerPrefs.GetInt("availableCash", 0);
        cashLabel = new AKLabel(labelPrefab, new Vector3(Screen.width / 2f - textSize * 5, (float)(140 * Screen.height / 320), (float)1), string.Format("{0:F0}", availableCash), textSize * 1.3f);
        cashLabel.setAnchor(TextAnchor.MiddleCenter);
        cashLabel.setAlignment(TextAlignment.Center);
        alertLabel = new AKLabel(labelPrefab, new Vector3((float)0, Screen.height * 0.1f, (float)7), string.Empty, textSize * 1.3f);
        alertLabel.setAnchor(TextAnchor.MiddleCenter);
        alertLabel.setAlignment(TextAlignment.Center);
        alertLabel.setActive(false);
        audio.PlayOneShot(closeSound);
        // Opening: both halves slide outward to x 1 and -1 over 0.5 s.
        iTween.MoveTo(frameRight.gameObject, iTween.Hash(new object[] { "position", new Vector3(1, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f }));
        iTween.MoveTo(frameLeft.gameObject, iTween.Hash(new object[] { "position", new Vector3(-1, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f }));
    }

    public virtual void navigatenow()
    {
        // Only 1 and 3 lead anywhere; any other value of navigateBackUp loads nothing and stays as
        // it was.
        if (ThemeSelection.navigateBackUp == 1)
        {
            Application.LoadLevel("VehicleSelection");
            ThemeSelection.navigateBackUp = 0;
        }

        if (ThemeSelection.navigateBackUp == 3)
        {
            Application.LoadLevel("Shop");
            ThemeSelection.navigateBackUp = 0;
        }
    }

    public virtual void checkNavigationButtons()
    {
        if (ThemeSelection.navigate != 0)
        {
            // navigate is cleared at once, so the sound and closing tweens start only once per
            // request; navigateBackUp keeps the choice until the tween ends.
            ThemeSelection.navigateBackUp = ThemeSelection.navigate;
            ThemeSelection.navigate = 0;
            audio.PlayOneShot(closeSound);
            // Only the right frame's tween calls navigatenow on completion, so the level loads
            // once, 0.3 s after the request.
            iTween.MoveTo(frameRight.gameObject, iTween.Hash(new object[] { "position", new Vector3(0, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", gameObject, "oncomplete", "navigatenow" }));
            iTween.MoveTo(frameLeft.gameObject, iTween.Hash(new object[] { "position", new Vector3(0, frameRight.pixelInset.y, (float)10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f }));
        }
    }

    public virtual void Update()
    {
        checkNavigationButtons();
        // Alert 7 offers the theme when the cash covers its price, alert 8 asks for more cash.
        if (ThemeSelection.buyThemeFlag == 1 && !alertGroup.active)
        {
            alertLabel.setString(string.Format("{0:F0}", themePrice[ThemeSelection.currentPurchase]));
            alertLabel.setActive(true);
            alertGroup.active = true;
            StaticAlertGUI.currentAlert = availableCash >= themePrice[ThemeSelection.currentPurchase] ? 7 : 8;
        }

        if (ThemeSelection.buyThemeFlag == 2)
        {
            // Cash is checked again on confirm; when it falls short, the flag is still cleared, so
            // the alert closes and nothing is bought.
            if (availableCash >= themePrice[ThemeSelection.currentPurchase])
            {
                PlayerPrefs.SetInt("availableCash", availableCash - themePrice[ThemeSelection.currentPurchase]);
                // Ownership is saved under the theme's number, e.g. themeStatus_3 set to 1 for
                // theme 3.
                PlayerPrefs.SetInt(string.Format("themeStatus_{0:F0}", ThemeSelection.currentPurchase), 1);
                availableCash = PlayerPrefs.GetInt("availableCash", 0);
                cashLabel.setString(string.Format("{0:F0}", availableCash));
                audio.PlayOneShot(cashSound);
            }

            ThemeSelection.buyThemeFlag = 0;
        }

        // Cancel and both confirm outcomes end here, hiding the group and the label in the same
        // frame.
        if (ThemeSelection.buyThemeFlag == 0 && alertGroup.active)
        {
            alertGroup.active = false;
            alertLabel.setActive(false);
        }
    }

    public virtual void Main()
    {
    }
}
