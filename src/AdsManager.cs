/*
 * Persistent hub for ads, rewards, dialogs and coins. Members not declared here, such as
 * productIds, promocoins and the placement lists, come from the ReadXML base, and Awake starts its
 * LoadXMLData coroutine. SetStatus is the per-page entry point: it shows an interstitial when the
 * page's placement lists include it, requests the next one, and logs analytics. Two flows keep
 * state between a call and its callback: ShowRewardedVideo stores currentRewardType for
 * VideoRewardSuccess, and ShowAlertDialog stores alertType for AlertCallback. One-time facts
 * (rated, shared, no-ads, install counted) live as PlayerPrefs key presence, and AddCoins updates
 * the stored total and every coin display.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// An entry's position in productIds is the in-app index passed to InAppSucces.
/// </summary>
[System.Serializable]
public class ProductID
{
    public string id;
    public bool isConsumable;
}

public class AdsManager : ReadXML
{
    public delegate void CoinsAdded(int total);

    /// <summary>
    /// Handlers get the new stored total, not the amount added: a total of 100 plus 25 raises the
    /// event with 125.
    /// </summary>
    public static event CoinsAdded CoinsAddedEvent;

    private static AdsManager _instance;
    private ReachedPage currentPage;
    private RewardType currentRewardType;
    private AlertType alertType;
    /// <summary>
    /// Empty or "admob" selects the AdMob path in ShowAds and RequestAd.
    /// </summary>
    private string alternativeAdsString = string.Empty;
    
    /// <summary>
    /// When false, SetStatus skips RequestAd. MakeRequestAdAvailable sets it back to true after
    /// adtoAdDelay.
    /// </summary>
    protected internal bool canRequestAd = true;

    public static AdsManager Instance
    {
        get
        {
            // _instance is only set here, so the first access searches the scene, and this returns
            // null if no AdsManager exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }
            return _instance;
        }
    }

    // use this for initialization
    private void Awake()
    {
        // Keeps this object across scene loads, so pending currentRewardType and alertType survive
        // a scene change.
        DontDestroyOnLoad(this.gameObject);
        StartCoroutine(LoadXMLData());
    }
    void Start()
    {
        // The key is written only after a successful request, so a failed report is retried on the
        // next launch.
        if (!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
        {
            StartCoroutine(IncreaseInstallCount());
        }
    }
    
    
    
    /// <summary>
    /// Checks every product entry. A match calls InAppSucces with that index, stores the
    /// NoAdsRequired key and, if enabled, sends an AppsFlyer event. An unknown id does nothing.
    /// </summary>
    public void PurchaseSuccess(string productId)
    {
        for (int i = 0; i < productIds.Length; i++)
        {
            if (productId == productIds[i].id)
            {
                MyAdsManager.myScript.InAppSucces(i);

                PurchasedNoAds();

                Debug.Log("purchased successfully : " + productId);

                if (AdsManager.Instance.isNeedAppsFlyer)
                {
                    string[] _Keys = new string[2] { "InAPP_Success", "InAppID" };
                    string[] _Values = new string[2] { "1", productIds[i].id };
                    AppsflyerAnalyticsHandler.TrackEvent(productIds[i].id + "_InAPPSucces", _Keys, _Values);
                }
            }
        }
    }

	void PurchasedNoAds(){
		PlayerPrefs.SetString("NoAdsRequired", "success");
	}
	/// <summary>
	/// Only the key's presence counts, not its stored value.
	/// </summary>
	bool isPurchasedNoads(){
		if(PlayerPrefs.HasKey("NoAdsRequired")){
			return true;
		}
		return false;
	}

    IEnumerator IncreaseInstallCount()
    {
        string installCountURL = "http://installs.example/gamedownload/installcount.php?gamesid=" + Application.bundleIdentifier;
        WWW www = new WWW(installCountURL);

        yield return www;

        // A null error means the request completed without failure.
        if (www.error == null)
        {
            Debug.Log("Download count increased Successfully");
            PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
        }
        else
        {
            Debug.Log("Download count couldn't be increased");
        }
    }

  
    public bool isGameInstalled(string packageName)
    {
        return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
    }

    /// <summary>
    /// Reads, adds and writes back the stored total, so a negative amount subtracts. A toast
    /// appears only when showToast is true and the amount is positive.
    /// </summary>
    public void AddCoins(int addCoins, bool showToast = false)
    {
        int preValue = PlayerPrefs.GetInt(MyAdsManager.TotalCoins);
        preValue += addCoins;
        PlayerPrefs.SetInt(MyAdsManager.TotalCoins, preValue);
        if (showToast && addCoins > 0)
        {
            ShowToast(addCoins + " Coins added successfully");
        }

        // CoinsAdded handler
        if (CoinsAddedEvent != null)
        {
            CoinsAddedEvent(preValue);
        }
        
        // Refreshes the coin label of whichever manager is present in the current scene.
        if (MenuManager.myScript != null)
        {
            MenuManager.myScript.SetCoinsText();
        }

        if (GameManager.myScript != null)
        {
            GameManager.myScript.SetCoinsText();
        }
        
    }

    
    
    public void ShowAlertDialog(string msg, string yesButtonName, string noButtonName = null, AlertType currentAlert = AlertType.None)
    {
        // Stored so AlertCallback knows what "yes" means. A second alert shown before an answer
        // overwrites it.
        alertType = currentAlert;
        
        if (String.IsNullOrEmpty(noButtonName))
        {
            noButtonName = string.Empty;
        }
        // Differs from ShowDialogWithEdittext only in passing false instead of true as the last
        // argument.
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, false);
    }
    
    public void ShowDialogWithEdittext(string msg, string yesButtonName, string noButtonName)
    {
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, true);
    }

    public void ShowPromoPopup()
    {
        // The price shown is stored in PlayerPrefs under product index 11's id, falling back to
        // "Buy". This needs at least 12 product entries.
        ShowDialogWithEdittext("Enter Promocode To Get " + promocoins + " Free" +
                               ", Worth " + PlayerPrefs.GetString(Instance.productIds[11].id, "Buy"), "Ok", "Cancel");
    }

    private void PromoCallback(string enteredCode)
    {
        Debug.Log("Promocode entered is :: " + enteredCode);
        // Matching ignores case, so "Abc" matches "ABC". An empty success code never matches, and
        // each match adds promocoins.
        if (!String.IsNullOrEmpty(promoSuccessCode.ToLower()) && enteredCode.ToLower().Equals(promoSuccessCode.ToLower()))
        {
            ShowToast("Promo Code applied successfully! \nCongratulations " + promocoins + " Coins added!!");
            AddCoins(promocoins);
        }
        else
        {
            ShowToast("Invalid code entered");
        }
    }

    void AlertCallback(string input)
    {
        Debug.Log("Alert dialog call back :: " + input);
        // Only "yes" acts, and it uses the alertType stored by the last ShowAlertDialog.
        if (input.Equals("yes"))
        {
            switch (alertType)
            {
                case AlertType.Quit:
                    Application.Quit();
                    break;
                
                case AlertType.Rate:
                    RateGame();
                    break;
                
                case AlertType.Share:
                    FacebookHandler.Instance.Share();
                    break;
            }
        }
        else if (input.Equals("no"))
        {
        }
    }

    public void ShowShareDialog()
    {
        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    /// <summary>
    /// Shows the dialog only when currentLevel appears in shareLevels.
    /// </summary>
    public void ShowShareDialog(int currentLevel)
    {
        // check share levels
        if (!shareLevels.Contains(currentLevel))
        {
            return;
        }
        
        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }
    
    public void ShareCallback()
    {
        // The share bonus is paid only while the SharedAlready key is absent; paying it stores the key.
        if (!IsShared)
        {
            AddCoins(shareBonus);
            PlayerPrefs.SetString("SharedAlready", "Done");
        }
    }

    public bool IsShared
    {
        get { return PlayerPrefs.HasKey("SharedAlready"); }
    }
    
    public void ShowRateDialog()
    {
        if (!IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    /// <summary>
    /// Shows the dialog only for a level listed in rateLevels and only until the game has been
    /// rated.
    /// </summary>
    public void ShowRateDialog(int currentLevel)
    {
        // check rate
        if (!rateLevels.Contains(currentLevel) || IsRated)
        {
            return;
        }
        
        ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
    }
    
    /// <summary>
    /// Always opens the store page. Only the first call pays rateBonus with a toast and stores
    /// RatedAlready.
    /// </summary>
    public void RateGame()
    {
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);

        if (!IsRated)
        {
            AddCoins(rateBonus, true);
            PlayerPrefs.SetString("RatedAlready", "Done");
        }
    }

    public bool IsRated
    {
        get { return PlayerPrefs.HasKey("RatedAlready"); }
    }

    public void ShowToast(string msg)
    {
       CaltaVoLibHandler.Instance.ShowToast(msg);
    }

    /// <summary>
    /// Runs on resume after a more-games install was started. It pays nothing unless the promoted
    /// package is now installed.
    /// </summary>
    public void HandleMoreGamesDownload()
    {
        if (!isGameInstalled(currentPackageMoreGame))
        {
            return;
        }

        if (!PlayerPrefs.HasKey(DOWNLOADED_GAMES))
        {
            PlayerPrefs.SetString(DOWNLOADED_GAMES, currentPackageMoreGame);
        }
        else
        {
            // Keeps a '#'-separated list: "a.one" becomes "a.one#b.two" after a second install.
            PlayerPrefs.SetString(DOWNLOADED_GAMES, PlayerPrefs.GetString(DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
        }

        // currentPackageMoreGame must be a key in moreGamesPopupBundleIdsValues. A value of 0 adds
        // nothing and shows no toast.
        AddCoins(moreGamesPopupBundleIdsValues[currentPackageMoreGame]);
        if (moreGamesPopupBundleIdsValues[currentPackageMoreGame] > 0)
        {
            ShowToast("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues[currentPackageMoreGame] +
                      " coins");
        }
        
        // Hides the button and clears the current package and texture before saving, so the same
        // promotion is not rewarded again.
        MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(false);
        currentPackageMoreGame = string.Empty;
        moreGamesPopupTexture = null;

        StartCoroutine(SaveMoreGameDetails());
    }

   

    public void ShowRewardedVideo(RewardType type)
    {
        // Stored before showing so VideoRewardSuccess knows what to grant. With Unity on top,
        // Unity is tried first, then Vungle, then a toast. Otherwise AdMob loads, and its result
        // comes back through AdmobVideoHandler.
        currentRewardType = type;
        if (isUnityVideoOnTop)
        {
            if (!UnityVideoHandler.Instance.ShowRewardedAd())
            {
                if (!VungleAdsHandler.Instance.ShowRewardAd())
                {
                    ShowToast("Rewarded Video Not yet Ready, Loading Video...");
                }
            }
        }
        else
        {
            AdmobHandler.Instance.RequestRewardBasedVideo();
        }
    }

    private void AdmobVideoHandler(bool loaded)
    {
        if (!loaded)
        {
            // Unity was already tried when it is on top, so only Vungle remains. Otherwise Unity
            // is tried first, then Vungle.
            if (isUnityVideoOnTop)
            {
                VungleAdsHandler.Instance.ShowRewardAd();
            }
            else if (!UnityVideoHandler.Instance.ShowRewardedAd())
            {
                VungleAdsHandler.Instance.ShowRewardAd();
            }
        }
    }

	public void VideoRewardSuccess()
	{
        Debug.Log("VideoRewardSuccess here");
        // Grants the reward that matches the type stored by ShowRewardedVideo. None grants
        // nothing.
        switch (currentRewardType) {
		case RewardType.None:
			break;
		case RewardType.Coins:
			
			MyAdsManager.myScript.VideoSucces_WatchandEarn();
			break;
		case RewardType.Unlock:
			MyAdsManager.myScript.VideoSucces_UpgradeUnlock();
			break;
		case RewardType.WatchToResume:
			MyAdsManager.myScript.VideoSucces_ResumeGame();
			break;
		case RewardType.DoubleReward:
			MyAdsManager.myScript.VideoSucces_DoubleReward();
			break;


		case RewardType.Male_HeadRibbon:
			Upgrade_HairBandM.myScript.VidoeSucceseCheck_HairM();
			break;
		case RewardType.Male_Gloves:
			Upgrade_GlovesM.myScript.VidoeSucceseCheck_GloveM();
			break;
		case RewardType.Male_Jackets:
			Upgrade_JacketM.myScript.VidoeSucceseCheck_JacketM();
			break;
		case RewardType.Male_Shoe:
			Upgrade_ShoeM.myScript.VidoeSucceseCheck_ShoeM();
			break;
		case RewardType.Male_Tattoo:
			Upgrade_TattooM.myScript.VidoeSucceseCheck_TattoM();
			break;
		case RewardType.Male_Stamina:
			Upgrade_StaminaM.myScript.VidoeSucceseCheck_StaminaM();
			break;


		case RewardType.FeMale_HairStyle:
			Upgrade_HairBandF.myScript.VidoeSucceseCheck_HairM();
			break;
		case RewardType.FeMale_Gloves:
			Upgrade_GlovesF.myScript.VidoeSucceseCheck_GloveM();
			break;
		case RewardType.FeMale_Jackets:
			Upgrade_JacketF.myScript.VidoeSucceseCheck_JacketM();
			break;
		case RewardType.FeMale_Shoe:
			Upgrade_ShoeF.myScript.VidoeSucceseCheck_ShoeM();
			break;
		case RewardType.FeMale_Jeans:
			Upgrade_TattooF.myScript.VidoeSucceseCheck_TattoM();
			break;
		case RewardType.FeMale_Stamina:
			Upgrade_StaminaF.myScript.VidoeSucceseCheck_StaminaM();
			break;
		case RewardType.UnlockLevel:
			MyAdsManager.myScript.VideoSucces_UnlockLevel();
			break;


		case RewardType.Male2_HeadRibbon:
			Upgrade_HairBandM2.myScript.VidoeSucceseCheck_HairM();
			break;
		case RewardType.Male2_Gloves:
			Upgrade_GlovesM2.myScript.VidoeSucceseCheck_GloveM();
			break;
		case RewardType.Male2_Jackets:
			Upgrade_JacketM2.myScript.VidoeSucceseCheck_JacketM();
			break;
		case RewardType.Male2_Shoe:
			Upgrade_ShoeM2.myScript.VidoeSucceseCheck_ShoeM();
			break;
		case RewardType.Male2_Tattoo:
			Upgrade_TattooM2.myScript.VidoeSucceseCheck_TattoM();
			break;
		case RewardType.Male2_Stamina:
			Upgrade_StaminaM2.myScript.VidoeSucceseCheck_StaminaM();
			break;
		}
        // Reset so a repeated success callback without a new ShowRewardedVideo grants nothing.
        currentRewardType = RewardType.None;
    }

    public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0)
    {
         // Same as SetStatus, but runs after delay seconds through the coroutine overload.
         StartCoroutine(SetStatus(page, delay, levelNum));
    }

    IEnumerator SetStatus(ReachedPage page, float delay, int levelNum = 0)
    {
        yield return new WaitForSeconds(delay);
        SetStatus(page, levelNum);
    }
    
    public void SetStatus(ReachedPage page, int levelNum = 0)
    {
        // The first Menu visit starts a Play Games sign-in once, then stores a key so it never
        // repeats.
        if (page == ReachedPage.Menu && !PlayerPrefs.HasKey("GameOpenedForFirstTime"))
        {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
            PlayerPrefs.SetString("GameOpenedForFirstTime", "PlayedAlready");
        }

        // Must be set before RequestAd, which only requests while currentPage is InGame.
        currentPage = page;
        // The page's enum number as a string is looked up in the placement lists: a page valued 3
        // is looked up as "3".
        ShowAds((int)page);

        if (canRequestAd)
        {
            RequestAd();
        }

        // A positive level adds the level number to the Firebase event. Zero logs only the page
        // name.
        if (levelNum > 0)
        {
            FirebaseAnalyticsHandler.TrackEvent(levelNum, page.ToString());
        }
        else
        {
            FirebaseAnalyticsHandler.TrackEvent(page.ToString());
        }


        if (isNeedAppsFlyer)
        {
            if (page == ReachedPage.LevelComplete)
            {
                string[] _Keys = new string[2] { "LC", "levelnumber" };
                string[] _Values = new string[2] { "1", levelNum.ToString() };
                // Event name starts with the level: level 5 gives "5_LevelStatus_LC".
                AppsflyerAnalyticsHandler.TrackEvent(levelNum + "_LevelStatus_LC", _Keys, _Values);
            }
            else if (page == ReachedPage.LevelFail)
            {
                string[] _Keys = new string[2] { "LF", "levelnumber" };
                string[] _Values = new string[2] { "1", levelNum.ToString() };
                AppsflyerAnalyticsHandler.TrackEvent(levelNum + "_LevelStatus_LF", _Keys, _Values);
            }
        }

    }

    public void ShowMoreGames()
    {
        // Text containing "com." is treated as a package id and opens its details page. Anything
        // else, such as a studio name, opens a store search.
        if (moreGamesPackage.Contains("com."))
        {
            Application.OpenURL("market://details?id=" + moreGamesPackage);
        }
        else
        {
            Application.OpenURL("market://search?q=" + moreGamesPackage);
        }
    }

    void ShowAds(int page)
    {
		// After a purchase stores NoAdsRequired, no interstitial is shown.
		if (isPurchasedNoads ()) {
			return;
		}
        // Only pages in an AdMob placement list lead to an interstitial here.
        if (admobPlacementsInfo.Contains(page.ToString()) && otherAdsPlacementsInfo.Contains(page.ToString()))
        {
            if (alternativeAdsString == string.Empty || alternativeAdsString == "admob")
            {
                AdmobHandler.Instance.ShowIntersitial();
            }
            else
            {
                AdmobHandler.Instance.ShowIntersitial();
            }
        }
        else if (admobPlacementsInfo.Contains(page.ToString()))
        {
            if (alternativeAdsString == string.Empty || alternativeAdsString == "admob")
            {
                //Show admob ads
                AdmobHandler.Instance.ShowIntersitial();
            }
            else
            {
                AdmobHandler.Instance.ShowIntersitial();
            }
        }
        else if (otherAdsPlacementsInfo.Contains(page.ToString()))
        {
        }

    }

    void Check_AdShow() {

        // Preference 1 tries a Unity video and shows AdMob if that fails. Preference 2 alternates
        // between AdMob and Unity.
        if (adpreferencei == 1) {
            if (!UnityVideoHandler.Instance.ShowNormalVideodAd()) {
                AdmobHandler.Instance.ShowIntersitial();
            }

        }
        else if (adpreferencei == 2) {
            if (adswitch == "admob") {
                AdmobHandler.Instance.ShowIntersitial();
                adswitch = "unityv";
            }
            else if (adswitch == "unityv" && Is_UnityVideo) {
                // When Unity shows, the next turn goes to AdMob and Unity is blocked until
                // MakeTrueVideo runs. If Unity fails, AdMob shows and the switch stays on
                // "unityv".
                if (!UnityVideoHandler.Instance.ShowNormalVideodAd()) {
                    AdmobHandler.Instance.ShowIntersitial();
                }
                else {
                    adswitch = "admob";
                    Is_UnityVideo = false;
                    StartCoroutine("MakeTrueVideo");
                }
            }
        }
    }

    /// <summary>
    /// Alternation state for Check_AdShow. While adswitch is "unityv" and Is_UnityVideo is false,
    /// nothing is shown.
    /// </summary>
    string adswitch = "admob";
    protected internal bool Is_UnityVideo = true;

    IEnumerator MakeTrueVideo() {
        yield return new WaitForSeconds(adtoAdDelay);
        Is_UnityVideo = true;
    }


    /// <summary>
    /// Public coroutine, so callers must start it with StartCoroutine.
    /// </summary>
    public IEnumerator MakeRequestAdAvailable()
    {
        yield return new WaitForSeconds(adtoAdDelay);
        canRequestAd = true;
        RequestAd();
    }

    void RequestAd()
    {
		if (isPurchasedNoads ()) {
			return;
		}
        // Pages other than InGame request nothing here.
        if (currentPage == ReachedPage.InGame)
        {
            if (string.IsNullOrEmpty(alternativeAdsString) || alternativeAdsString == "admob")
            {
                AdmobHandler.Instance.RequestInterstitial();
            }
        }
    }

    void OnApplicationPause(bool isPaused)
    {
        // Runs on resume only. The install flag is cleared on every resume, whether or not the
        // install was handled.
        if (!isPaused)
        {
            if (MoreGamesPopupHandler.isInstallingMoreGames && MoreGamesPopupHandler.Instance != null)
            {
                HandleMoreGamesDownload();
            }

            MoreGamesPopupHandler.isInstallingMoreGames = false;
        }
    }
}
