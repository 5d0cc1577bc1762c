using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns the menu fighters and the upgrade data shared by the Upgrade_* screens: the video counts
/// they seed, the tab highlight, the unlock pop-up and the purchases that unlock many items at
/// once. Each upgrade string keeps one character per item, '1' meaning owned.
/// </summary>
public class UpgradeManager : MonoBehaviour
{
    public static UpgradeManager myScript;

    /// <summary>
    /// 0 Randy (M), 1 Lara (F), 2 Jack (M2).
    /// </summary>
    public GameObject[] Players;

    /// <summary>
    /// One tab per upgrade type and fighter, indexed as the screens pass it: 1 jacket, 4 shoe,
    /// 5 stamina.
    /// </summary>
    public GameObject[] Tabs_M, Tabs_F, Tabs_M2;

    public GameObject PopUp_BlackAlpha;
    public GameObject[] PopUp_Btns;

    [Header("Reward videos needed per item (per stamina step), one digit each:")]
    public string UnlockVideoCount_HairM = "12345", UnlockVideoCount_GlovesM = "12345", UnlockVideoCount_JacketM = "12345", UnlockVideoCount_ShoeM = "12345", UnlockVideoCount_TattooM = "12345", UnlockVideoCount_StaminaM = "12345";
    public string UnlockVideoCount_HairF = "12345", UnlockVideoCount_GlovesF = "12345", UnlockVideoCount_JacketF = "12345", UnlockVideoCount_ShoeF = "12345", UnlockVideoCount_TattooF = "12345", UnlockVideoCount_StaminaF = "12345";
    public string UnlockVideoCount_HairM2 = "12345", UnlockVideoCount_GlovesM2 = "12345", UnlockVideoCount_JacketM2 = "12345", UnlockVideoCount_ShoeM2 = "12345", UnlockVideoCount_TattooM2 = "12345", UnlockVideoCount_StaminaM2 = "12345";

    static string[] RandyUpgrades { get { return new[] { MyGamePrefs.Upgrade_HairM, MyGamePrefs.Upgrade_GloveM, MyGamePrefs.Upgrade_JacketsM, MyGamePrefs.Upgrade_ShoeM, MyGamePrefs.Upgrade_TattooM }; } }
    static string[] LaraUpgrades { get { return new[] { MyGamePrefs.Upgrade_HairF, MyGamePrefs.Upgrade_GloveF, MyGamePrefs.Upgrade_JacketsF, MyGamePrefs.Upgrade_ShoeF, MyGamePrefs.Upgrade_TattooF }; } }
    static string[] JackUpgrades { get { return new[] { MyGamePrefs.Upgrade_HairM2, MyGamePrefs.Upgrade_GloveM2, MyGamePrefs.Upgrade_JacketsM2, MyGamePrefs.Upgrade_ShoeM2, MyGamePrefs.Upgrade_TattooM2 }; } }

    /// <summary>
    /// Gives every missing upgrade string its "00000" default before any Start indexes it.
    /// </summary>
    void Awake()
    {
        myScript = this;

        foreach (string[] upgrades in new[] { RandyUpgrades, LaraUpgrades, JackUpgrades })
        {
            foreach (string key in upgrades)
            {
                if (!PlayerPrefs.HasKey(key))
                {
                    PlayerPrefs.SetString(key, "00000");
                }
            }
        }
    }

    public void PopUp_UnlockedUpgrade()
    {
        AlphaScript.AlphFade(PopUp_BlackAlpha, 0.95f, 0.25f, 0f, iTween.EaseType.linear, true);
        for (int i = 0; i < PopUp_Btns.Length; ++i)
        {
            iTween.ScaleTo(PopUp_Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10d, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }
    }

    public void PopUp_UnlockedUpgradeOut()
    {
        for (int i = 0; i < PopUp_Btns.Length; ++i)
        {
            iTween.ScaleTo(PopUp_Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        AlphaScript.AlphFade(PopUp_BlackAlpha, 0f, 0.25f, 0f, iTween.EaseType.linear, false);
        UtilityRS.myScript.SetActiveWithDelay(PopUp_BlackAlpha, false, 0.25f);
    }

    public void Check_UpgradeTypeM(int tab)
    {
        HighlightTab(Tabs_M, tab);
    }

    public void Check_UpgradeTypeF(int tab)
    {
        HighlightTab(Tabs_F, tab);
    }

    public void Check_UpgradeTypeM2(int tab)
    {
        HighlightTab(Tabs_M2, tab);
    }

    /// <summary>
    /// The open tab at full alpha, the others half-faded.
    /// </summary>
    void HighlightTab(GameObject[] tabs, int tab)
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            AlphaScript.AlphFade(tabs[i], i == tab ? 1f : 0.5f, 0f, 0f, iTween.EaseType.linear, false);
        }
    }

    /// <summary>
    /// What every screen's VidoeSucceseCheck does after a reward video for its item (1-based):
    /// one video fewer is needed and shown; at zero the item is owned and equipped and the pop-up
    /// shows, otherwise a toast tells how many videos remain.
    /// </summary>
    public void VideoWatched(string videoCountPref, string upgradePref, string selPref, int item, Text videoText)
    {
        char[] Arr_UnlockVideo = PlayerPrefs.GetString(videoCountPref).ToCharArray();
        Arr_UnlockVideo[item - 1] = TypeCasting.IntToChar(TypeCasting.CharToInt(Arr_UnlockVideo[item - 1]) - 1, 0);
        PlayerPrefs.SetString(videoCountPref, new string(Arr_UnlockVideo));

        char[] Arr_UnlockVideo_New = PlayerPrefs.GetString(videoCountPref).ToCharArray();
        videoText.text = "Watch " + Arr_UnlockVideo_New[item - 1] + " Video(s) \n To Unlock";

        if (TypeCasting.CharToInt(Arr_UnlockVideo_New[item - 1]) <= 0)
        {
            Own(upgradePref, item - 1);
            PlayerPrefs.SetInt(selPref, item);
            PopUp_UnlockedUpgrade();
        }
        else if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.ShowToastMsg("Watch More " + Arr_UnlockVideo_New[item - 1] + " Video(s) To Unlock the Upgrade!");
        }
    }

    public void UnlockAllUpgrades()
    {
        UnlockAllRandyUpgrades();
        UnlockAllLaraUpgrades();
        UnlockAllJackUpgrades();
    }

    public void UnlockAllRandyUpgrades()
    {
        UnlockAll(RandyUpgrades, MyGamePrefs.Upgrade_StaminaM);
    }

    public void UnlockAllLaraUpgrades()
    {
        UnlockAll(LaraUpgrades, MyGamePrefs.Upgrade_StaminaF);
    }

    public void UnlockAllJackUpgrades()
    {
        UnlockAll(JackUpgrades, MyGamePrefs.Upgrade_StaminaM2);
    }

    void UnlockAll(string[] upgrades, string stamina)
    {
        foreach (string key in upgrades)
        {
            PlayerPrefs.SetString(key, "11111");
        }
        PlayerPrefs.SetInt(stamina, 5);
    }

    // Bundles 1-6 own exactly the items that InAppChecker.Check_Bundle1-6 look for.

    public void BundleSucces_Starter()
    {
        Own(MyGamePrefs.Upgrade_JacketsM, 1);
    }

    public void BundleSucces_Falcon()
    {
        Own(MyGamePrefs.Upgrade_HairF, 2);
        Own(MyGamePrefs.Upgrade_GloveF, 2);
    }

    public void BundleSucces_Equinox()
    {
        Own(MyGamePrefs.Upgrade_ShoeM, 4);
        Own(MyGamePrefs.Upgrade_JacketsM, 3);
    }

    public void BundleSucces_Bramble()
    {
        Own(MyGamePrefs.Upgrade_TattooF, 2);
        Own(MyGamePrefs.Upgrade_GloveF, 3);
    }

    public void BundleSucces_Cloak()
    {
        Own(MyGamePrefs.Upgrade_TattooM, 3);
        Own(MyGamePrefs.Upgrade_GloveM, 4);
        Own(MyGamePrefs.Upgrade_JacketsM, 4);
    }

    public void BundleSucces_Grauntlet()
    {
        Own(MyGamePrefs.Upgrade_JacketsF, 4);
        Own(MyGamePrefs.Upgrade_ShoeF, 4);
        Own(MyGamePrefs.Upgrade_HairF, 4);
    }

    /// <summary>
    /// Marks the item at index (0-based) of an upgrade string as owned.
    /// </summary>
    void Own(string upgradePref, int index)
    {
        char[] Arr_Upgrades = PlayerPrefs.GetString(upgradePref).ToCharArray();
        Arr_Upgrades[index] = '1';
        PlayerPrefs.SetString(upgradePref, new string(Arr_Upgrades));
    }
}
