/*
 * Runs the main menu scene: on start it decides which character model and which panel to show, and
 * holds the coin balance and the scene choice for the next level. Start reads stored progress and
 * the static MyGamePrefs.CameFrom marker, picks a player object and an entry tween, and clears the
 * marker. It then queues Call_MenuAd, which schedules the sign-in check, which in turn starts a
 * repeating sign-in label refresh. Coin and level data live in PlayerPrefs under the keys in
 * MyGamePrefs, so SetCoins, LoadGame and Check_GameMode share state only through those keys.
 */
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MenuManager : MonoBehaviour
{

    /// <summary>
    /// Static handle set in Awake so other scripts reach this menu without a lookup; it points at
    /// the most recently awakened instance.
    /// </summary>
    public static MenuManager myScript;
    public Text[] Text_TotalCash;
    public Text[] Texts_InApp;
    public GameStates GameState;
    public GameStates GameStatePrevious;
    public GameObject Btn_Rate;
    public Image SignInImage;
    /// <summary>
    /// Index 0 is shown when signed in and index 1 when signed out, so the array needs at least two
    /// entries.
    /// </summary>
    public Sprite[] GPSignSprites;
    public Text Text_GPSign;
    public GameObject[] SocialButtons;

   

    void Awake()
    {
        myScript = this;
    }




    void Start()
    {

    
        // When the RS_SetPrefsHash singleton exists, this block sets the star and fail-count
        // strings to all zeros, the unlocked and selected level to 1, and power-ups and coins to
        // 0, before anything below reads them.
        if (RS_SetPrefsHash.myScript != null)
        {
           
            RS_SetPrefsHash.myScript.SetHashPrefs_String(MyGamePrefs.LevelStars, "000000000000000000000000000000");
            RS_SetPrefsHash.myScript.SetHashPrefs_String(MyGamePrefs.Level_FailsCount, "000000000000000000000000000000");
            RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Unlckd_Levels, 1);
            RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.Selected_Level, 1);
            RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.UnlockedPowerUps, 0);
            RS_SetPrefsHash.myScript.SetHashPrefs_Int(MyGamePrefs.TotalCoins, 0);


        }

        // Exactly one of the three player objects is activated, based on the highest unlocked
        // level: 3, 11 or 17 give Players[1], a Male1Levels entry such as 4 gives Players[0], and
        // anything else, including 6, 0 or a value above 30, gives Players[2].
        if (MyGamePrefs.LaraLevels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels)))
        {
           

            UpgradeManager.myScript.Players[0].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[1].gameObject.SetActive(true);
            UpgradeManager.myScript.Players[2].gameObject.SetActive(false);
        }
        else if (MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels)))
        {
            UpgradeManager.myScript.Players[0].gameObject.SetActive(true);
            UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[2].gameObject.SetActive(false);
        }
        else
        {
            UpgradeManager.myScript.Players[0].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[2].gameObject.SetActive(true);
        }



        // CameFrom names the screen that sent the player back here: "LC" reopens level selection,
        // "LF"/"UpgradeLF" reopens it through the level button, "Tutorial"/"Others" opens the mode
        // panel, and any other value shows the main menu.
        if (MyGamePrefs.CameFrom == "LC")
        {
            AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 0f, 0.1f);
            // The black overlay is hidden 0.1 s later, matching the length of the fade, so it
            // stops covering input once transparent.
            UtilityRS.myScript.SetActiveWithDelay(Tween_Menu.myScript.BlackAlpha, false, 0.1f);
            Tween_SelectLevel.myScript.Tween_In();
        }
        else if (MyGamePrefs.CameFrom == "LF" || MyGamePrefs.CameFrom == "UpgradeLF")
        {
            AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 0f, 0.1f);
            iTween.ScaleTo(Tween_Menu.myScript.Panel_Coins.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
            LevelSelManager.myScript.BtnAct_Level();
        }
        else if (MyGamePrefs.CameFrom == "Tutorial" || MyGamePrefs.CameFrom == "Others")
        {
            AlphaScript.AlphFade(Tween_Menu.myScript.BlackAlpha, 0f, 0.1f);
            iTween.ScaleTo(Tween_Menu.myScript.Panel_Coins.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
            Tween_Mode.myScript.Tween_In();
        }
        else
        {
            Tween_Menu.myScript.Tween_In();
        }




       
        // Welcome and daily bonus are only considered once the tutorial key exists; the welcome
        // tween runs on the first such visit, and every later visit checks the daily bonus
        // instead.
        if (PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            if(!PlayerPrefs.HasKey(MyGamePrefs.IsWelcome))
            {
                Tween_Welcome.myScript.Invoke("Tween_In", 2f);
                PlayerPrefs.SetString(MyGamePrefs.IsWelcome, "Done");
                SetCoinsText();
            }
            else
            {

                // The first daily-bonus check gets a one-second delay, and the key stops that
                // delay being set again.
                if (!PlayerPrefs.HasKey("DAILYBONUS1"))
                {

                    DailyBonusManager.myScript.DelayForShowBonus = 1f;
                    PlayerPrefs.SetString("DAILYBONUS1", "DONE");
                }

                DailyBonusManager.myScript.CheckDailyBonus();
            }
           
        }


       




        // Clearing the marker means a later menu load that does not set CameFrom falls through to
        // the plain menu entry.
        MyGamePrefs.CameFrom = string.Empty;

       
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.MenuBG, true);
        }

        if (AdsManager.Instance != null && AdsManager.Instance.IsRated && Btn_Rate != null)
        {
            Btn_Rate.gameObject.SetActive(false);
        }

        SetCoinsText();
        // The ad call waits 2.1 s, which lets the entry tweens scheduled above start first.
        Invoke("Call_MenuAd", 2.1f);
      

    }

   

/// <summary>
/// Shows the menu ad for the selected level, schedules the sign-in check one second later and fills
/// each in-app price text by its array index; nothing happens if the ads singleton is absent.
/// </summary>
private void Call_MenuAd()
    {
       
        if (MyAdsManager.myScript != null)
        {

            MyAdsManager.myScript.MenuAd(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));

            Invoke("CheckSignInDelay", 1f);
            for (int i = 0; i < Texts_InApp.Length; i++)
            {

                MyAdsManager.myScript.Set_InAppPrice(Texts_InApp[i], i);
            }
        }
    }
   
    /// <summary>
    /// Updates the sign-in image and label once, then starts CheckSignInText every 2 s after a 3 s
    /// wait; the preceding CancelInvoke keeps repeated calls from stacking several refresh loops.
    /// </summary>
    void CheckSignInDelay()
    {
        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            if (SignInImage != null)
            {
                SignInImage.sprite = GPSignSprites[0];
            }

            if (Text_GPSign != null)
            {
                Text_GPSign.text = "Sign Out";
            }
        }
        else
        {
            if (SignInImage != null)
            {
                SignInImage.sprite = GPSignSprites[1];
            }

            if (Text_GPSign != null)
            {
                Text_GPSign.text = "Sign In";
            }

        }

        CancelInvoke("CheckSignInText");
        InvokeRepeating("CheckSignInText", 3f, 2f);
    }
    public void CheckSignInText()
    {
        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            if(SignInImage!=null)
            {
                SignInImage.sprite = GPSignSprites[0];
            }

            if(Text_GPSign!=null)
            {
                Text_GPSign.text = "Sign Out";
            }
        }
        else
        {
            if (SignInImage != null)
            {
                SignInImage.sprite = GPSignSprites[1];
            }

            if (Text_GPSign != null)
            {
                Text_GPSign.text = "Sign In";
            }

        }
    }
    /// <summary>
    /// Writes the stored coin total to every text in Text_TotalCash; each entry must be non-null.
    /// </summary>
    public void SetCoinsText()
    {
        for (int i = 0; i < Text_TotalCash.Length; i++)
        {
            Text_TotalCash[i].text = string.Empty + GetCoins();
        }

    }

    public int GetCoins()
    {
        return PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
    }


    /// <summary>
    /// Adds the argument to the stored total rather than replacing it, so a negative value spends
    /// coins; the result is not clamped at zero. The labels are refreshed afterwards.
    /// </summary>
    public void SetCoins(int _Cash)
    {
        int CurrentCash = PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
        int TempCash = _Cash + CurrentCash;
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, TempCash);
        SetCoinsText();
    }


  
    /// <summary>
    /// Null slots are skipped, but every non-null button must carry a SocialButtonEvents component.
    /// </summary>
    public void CheckSocialButtons()
    {
        for (int i = 0; i < SocialButtons.Length; i++)
        {
            if (SocialButtons[i] != null)
            {
                SocialButtons[i].GetComponent<SocialButtonEvents>().SetBtnEnableStatus();
            }
        }
    }
    /// <summary>
    /// Picks a theme scene in blocks of five levels, then loads the "Loading" scene. Mode 0 uses
    /// the selected level, any other mode the highest unlocked level; for example level 12 falls in
    /// 11–15 and gives Themes[2]. Values of 5 or less, including 0, give Themes[0]; above 30 no
    /// branch matches and SceneName keeps its previous value.
    /// </summary>
    public void LoadGame()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode) == 0)
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 5)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[0];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 5 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 10)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[1];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 10 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 15)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[2];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 15 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 20)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[3];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 20 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 25)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[4];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) > 25 && PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) <= 30)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[5];
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 5)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[0];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 5 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 10)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[1];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 10 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 15)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[2];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 15 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 20)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[3];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 20 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 25)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[4];
            }
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > 25 && PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) <= 30)
            {
                LoadingManager.SceneName = MyGamePrefs.Themes[5];
            }
        }

        SceneManager.LoadScene("Loading");
    }
    /// <summary>
    /// Stores the chosen mode, which LoadGame later reads to decide between the selected and the
    /// unlocked level.
    /// </summary>
    public void Check_GameMode(int _mode)
    {
        PlayerPrefs.SetInt(MyGamePrefs.SelectedGameMode, _mode);
    }
    
    /// <summary>
    /// Only acts when the tutorial key is missing, sending the player straight into the first
    /// theme; otherwise it does nothing.
    /// </summary>
    public void CheckForTutorial()
    {
        if(!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            LoadingManager.SceneName = MyGamePrefs.Themes[0];
            SceneManager.LoadScene("Loading");
        }
    }

   

   public enum GameStates
    {
        Menu,
        Set,
        Store,
        Packs,
        MaleUpgrades,
        GameMode,
        LevelSel,
        FeMaleUpgrade
    }
}
