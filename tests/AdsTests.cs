/*
 * Checks the game's ad, purchase, reward and social flows by driving its scripts with Run steps
 * such as "call Type.Method args" and "wait seconds", then reading the printed Output,
 * PlayerPrefs, Engine state and scene objects. Every test but the menu-ad splash one starts from
 * ToMenu. Tests that expect a purchase to go through first set Find<Purchaser>().pays to true.
 * Coins reads the saved coin total and Count counts the occurrences of a message, so a test can
 * tell one payment or showing from two.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Splash, ads, videos, purchases, prices, promo code, rate, share, quit, more games, social, coins.</summary>
public class AdsTests : GameTest
{
    /// <summary>
    /// Read from PlayerPrefs rather than from a coin label, so balances are checked as saved.
    /// </summary>
    static int Coins { get { return PlayerPrefs.GetInt(MyGamePrefs.TotalCoins); } }

    /// <summary>
    /// Splitting on part yields one more piece than there are matches: "a shown b shown" split on
    /// "shown" gives three pieces, so the count is 2.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    [Fact]
    public void Splash_ReadsTheSettings_PromotesAGame_AndGoesOnToTheMenu()
    {
        ToMenu();
        // ToMenu passes through the splash scene, so these values come from the shipped settings
        // file.
        Assert.Equal("com.example.fighter2", AdsManager.Instance.currentPackageMoreGame);
        Assert.Equal("com.example.game.jackupgrades", AdsManager.Instance.productIds[17].id);
        Assert.Contains("Firebase event: login", Output);
        Assert.True(Named("MoreGameButton").activeSelf);
        // The install count server is not reached here, so the count is retried at the next launch.
        Assert.False(PlayerPrefs.HasKey("CountIncreasedOnInstall"));
        // No error was logged anywhere on the way from splash to menu.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Splash_WithAMenuAdImage_ShowsTheAd_WhoseClickOpensTheStoreAndGoesOn()
    {
        // shipped is kept so the finally block can point streamingAssetsPath back; otherwise later
        // tests would read the edited copy.
        string shipped = Application.streamingAssetsPath, folder = Path.Combine(Application.persistentDataPath, "assets");
        Directory.CreateDirectory(folder);
        // The copy differs from the shipped settings only in naming ad.png as the menu ad image.
        File.WriteAllText(Path.Combine(folder, "AdsSettings.xml"), File.ReadAllText(Path.Combine(shipped, "AdsSettings.xml"))
            .Replace("<menuAdImage></menuAdImage>", "<menuAdImage>ad.png</menuAdImage>"));
        File.WriteAllBytes(Path.Combine(folder, "ad.png"), new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 2, 0, 0, 0, 1, 0 });
        // From here the splash reads its settings and the image from the new folder under
        // persistentDataPath.
        Application.streamingAssetsPath = folder;
        try
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
            // Five seconds on, the scene is still Splash: with an ad image shown, the splash waits
            // for the click instead of moving on.
            Run("wait 5");
            Assert.Equal("Splash", Engine.CurrentScene);
            Assert.Equal(512, Find<MenuAdHandler>().menuAdBg.sprite.texture.width);
            // The click opens the store page of the promoted package, and three seconds later the
            // menu is loaded.
            Run("call MenuAdHandler.ClickOnAd", "wait 3");
            Assert.Contains("market://details?id=com.example.fighter2", Application.openedURLs);
            Assert.Equal("Menu", Engine.CurrentScene);
        }
        finally
        {
            Application.streamingAssetsPath = shipped;
        }
    }

    [Fact]
    public void Interstitials_ShowOnListedPages_PreloadInGame_AndStopAfterNoAds()
    {
        ToMenu();
        Assert.Contains("Play Games: signed in", Output);
        // Reaching the menu has already shown one interstitial; the in-game call only requests the
        // next one, so the count stays at one.
        Assert.Equal(1, Count(Output, "AdMob: interstitial shown"));
        Run("call MyAdsManager.IngameAd 1");
        Assert.Equal(1, Count(Output, "AdMob: interstitial shown"));
        Assert.Contains("AdMob: interstitial requested", Output);
        Assert.Contains("Firebase event: player_status InGame=1", Output);
        // A level-complete ad with argument 4 shows the second interstitial within two seconds.
        Run("call MyAdsManager.LevelCompAd 4", "wait 2");
        Assert.Equal(2, Count(Output, "AdMob: interstitial shown"));
        Find<Purchaser>().pays = true;
        // Product 11 is bought with pays on; after it neither the failed-level nor the menu ad is
        // shown, so the count stays at two.
        Run("call BtnAct_AdsRelated.Call_PuchaseCheck 11", "call MyAdsManager.LevelFailAd 4", "wait 3", "call MyAdsManager.MenuAd 4");
        Assert.Equal(2, Count(Output, "AdMob: interstitial shown"));
    }

    [Fact]
    public void RewardedVideos_FollowTheNetworkOrder_AndPayOncePerVideo()
    {
        ToMenu();
        // UnityVideoHandler is first in order while it is ready, so one video pays 500.
        Run("call BtnAct_AdsRelated.Call_RewardVideo 0");
        Assert.Equal(500, Coins);
        Assert.Contains("Unity Ads: rewarded video watched", Output);
        // A second success callback with no new video must not pay again.
        Run("call AdsManager.VideoRewardSuccess");
        Assert.Equal(500, Coins);

        // With UnityVideoHandler not ready the request moves on to VungleAdsHandler; the argument
        // may be a reward name as well as a number.
        Find<UnityVideoHandler>().isReady = false;
        Run("call BtnAct_AdsRelated.Call_RewardVideo Coins");
        Assert.Contains("Vungle: rewarded video watched", Output);
        Find<VungleAdsHandler>().isReady = false;
        Run("call BtnAct_AdsRelated.Call_RewardVideo 0");
        Assert.Contains("Toast: Rewarded Video Not yet Ready, Loading Video...", Output);
        // 500 from each of the two watched videos; the attempt with neither handler ready only
        // shows the loading toast.
        Assert.Equal(1000, Coins);

        // With Unity no longer on top AdmobHandler comes first; it is not ready, so the video
        // falls to the ready UnityVideoHandler and pays the third 500.
        AdsManager.Instance.isUnityVideoOnTop = false;
        Find<AdmobHandler>().isReady = false;
        Find<UnityVideoHandler>().isReady = true;
        Run("call BtnAct_AdsRelated.Call_RewardVideo 0");
        Assert.Equal(1500, Coins);
    }

    [Fact]
    public void RewardedVideos_CountDownEveryUpgradesVideos()
    {
        ToMenu();
        foreach (string screen in new[] { "JacketM", "JacketM2" }) Run("call Upgrade_" + screen + ".Set_UpgradeJacket");
        foreach (string screen in new[] { "ShoeM", "ShoeM2", "ShoeF" }) Run("call Upgrade_" + screen + ".Set_UpgradeShoe");
        // Eighteen keys: the six upgrades of the M, F and M2 groups in that order, which must
        // match the order of rewards.
        string[] keys = { Upgrade_HairBandM.VideoCount_HairMPref, Upgrade_GlovesM.VideoCount_GlovesMPref, Upgrade_JacketM.VideoCount_JacketMPref,
            Upgrade_ShoeM.VideoCount_ShoeMPref, Upgrade_TattooM.VideoCount_TattooMPref, Upgrade_StaminaM.VideoCount_StaminaMPref,
            Upgrade_HairBandF.VideoCount_HairMPrefF, Upgrade_GlovesF.VideoCount_GlovesMPrefF, Upgrade_JacketF.VideoCount_JacketMPrefF,
            Upgrade_ShoeF.VideoCount_ShoeMPrefF, Upgrade_TattooF.VideoCount_TattooMPrefF, Upgrade_StaminaF.VideoCount_StaminaMPrefF,
            Upgrade_HairBandM2.VideoCount_HairM2Pref, Upgrade_GlovesM2.VideoCount_GlovesM2Pref, Upgrade_JacketM2.VideoCount_JacketM2Pref,
            Upgrade_ShoeM2.VideoCount_ShoeM2Pref, Upgrade_TattooM2.VideoCount_TattooM2Pref, Upgrade_StaminaM2.VideoCount_StaminaM2Pref };
        // Keeps the reward kinds whose names contain an underscore, in the value order
        // Enum.GetValues gives; rewards[i] must be the upgrade of keys[i], so reordering either
        // side breaks the pairing.
        RewardType[] rewards = Enum.GetValues<RewardType>().Where(r => r.ToString().Contains("_")).ToArray();
        for (int i = 0; i < keys.Length; i++)
        {
            Run("call AdsManager.ShowRewardedVideo " + rewards[i]);
            // Each video leaves the first character of its upgrade's count string at '0'.
            Assert.Equal('0', PlayerPrefs.GetString(keys[i])[0]);
        }
        // The rewards also change the saved upgrade values, stored as a string for TattooF and as
        // an int for StaminaM2.
        Assert.Equal("10000", PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooF));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Purchases_AnswerUnpaid_AndAPaidOneGrantsItsRewardAndNoAds()
    {
        ToMenu();
        // With pays still false the store answers unpaid: levels stay at 1 and NoAdsRequired is
        // not set.
        Run("call BtnAct_AdsRelated.Call_PuchaseCheck 0");
        Assert.Contains("did not go through", Output);
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.False(PlayerPrefs.HasKey("NoAdsRequired"));

        Find<Purchaser>().pays = true;
        // Products 0, 16 and 17 together unlock all 30 levels, add 1,000,000 coins and hide their
        // own offer buttons, while Btn_UnlockAllRandysUpgrade stays shown.
        Run("call BtnAct_AdsRelated.Call_PuchaseCheck 0", "call BtnAct_AdsRelated.Call_PuchaseCheck 16", "call BtnAct_AdsRelated.Call_PuchaseCheck 17");
        Assert.Equal(30, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.False(InAppChecker.myScript.Btn_UnlockAllLevels[0].activeSelf);
        Assert.Equal(1000000, Coins);
        Assert.False(InAppChecker.myScript.Btn_UnlockAllJackssUpgrade[0].activeSelf);
        Assert.True(InAppChecker.myScript.Btn_UnlockAllRandysUpgrade[0].activeSelf);
        // A paid purchase also sets the NoAdsRequired key.
        Assert.True(PlayerPrefs.HasKey("NoAdsRequired"));
    }

    [Fact]
    public void TheStart_RefusesAPurchaseAnswer_AndTheEngineMessagesThatReachOne()
    {
        ToMenu();
        // Product 16's answer sent straight to PurchaseSuccess and an Invoke of PurchasedNoAds are
        // both refused, so neither pays coins nor sets NoAdsRequired.
        Run("call AdsManager.PurchaseSuccess " + AdsManager.Instance.productIds[16].id, "call AdsManager.Invoke PurchasedNoAds 0");
        Assert.Equal(2, Count(Output, "Refused: purchases answer through the store alone"));
        Assert.Equal(0, Coins);
        Assert.False(PlayerPrefs.HasKey("NoAdsRequired"));
    }

    [Fact]
    public void Bundles_OwnExactlyWhatInAppCheckerTests_SoOnlyTheirOfferHides()
    {
        ToMenu();
        Find<Purchaser>().pays = true;
        GameObject[][] offers = { InAppChecker.myScript.Btn_Bundle1, InAppChecker.myScript.Btn_Bundle2, InAppChecker.myScript.Btn_Bundle3,
            InAppChecker.myScript.Btn_Bundle4, InAppChecker.myScript.Btn_Bundle5, InAppChecker.myScript.Btn_Bundle6 };
        // Products 5 to 10 are bundles 1 to 6 and only bought bundles hide their offer: after
        // product 7 (bundle 3), bundles 1 to 3 are hidden and 4 to 6 still shown.
        for (int bundle = 0; bundle < 6; bundle++)
        {
            Run("call BtnAct_AdsRelated.Call_PuchaseCheck " + (5 + bundle));
            for (int other = 0; other < 6; other++) Assert.Equal(other > bundle, offers[other][0].activeSelf);
        }
    }

    [Fact]
    public void Prices_ShowTheStorePrice_OrBuy()
    {
        ToMenu();
        // The price is saved under the product id; texts whose product has a saved price show it
        // and the rest show Buy, in MenuManager and AdCalls alike.
        PlayerPrefs.SetString("com.example.game.allupgrades", "$4.99");
        Run("call MenuManager.Call_MenuAd", "call AdCalls.Call_MenuAd");
        Assert.Equal("$4.99", MenuManager.myScript.Texts_InApp[3].text);
        Assert.Equal("Buy", MenuManager.myScript.Texts_InApp[4].text);
        Assert.Equal("$4.99", AdCalls.myScript.InAppTexts[3].text);
    }

    [Fact]
    public void PromoCode_MatchesIgnoringCase_AndTheEmptyCodeNeverMatches()
    {
        ToMenu();
        // The prompt names the 5000 coin reward it offers.
        Run("call BtnAct_AdsRelated.Call_PromoCode");
        Assert.Contains("Enter Promocode To Get 5000 Free, Worth Buy [text field] [Ok] [Cancel]", Output);
        Run("call AdsManager.PromoCallback x");
        // The quoted empty code is logged as an empty line and rejected just like x, giving two
        // invalid-code toasts.
        Run("call AdsManager.PromoCallback \"\"");
        Assert.Contains("Promocode entered is :: " + Environment.NewLine, Output);
        Assert.Equal(2, Count(Output, "Toast: Invalid code entered"));
        // Matching ignores case: the code Winter accepts wINTER and pays 5000.
        AdsManager.Instance.promoSuccessCode = "Winter";
        Run("call AdsManager.PromoCallback wINTER");
        Assert.Equal(5000, Coins);
    }

    [Fact]
    public void Rate_AtARateLevel_AsksOnce_PaysOnce_AndHidesTheRateButton()
    {
        ToMenu();
        // Level 4 is not a rate level, so no prompt appears; level 3 is, and its prompt comes
        // after a 1.5 second wait.
        Run("call MyAdsManager.CheckRate 4 1", "wait 1.5");
        Assert.DoesNotContain("Rate it", Output);
        Run("call MyAdsManager.CheckRate 3 1", "wait 1.5");
        Assert.Contains("Enjoying the game? Rate it and get 500 coins! [Ok] [Cancel]", Output);
        // Yes opens the store and pays 500; the rate button opens it again without paying, giving
        // two store URLs and still 500 coins.
        Run("call AdsManager.AlertCallback yes", "call BtnAct_AdsRelated.Call_RateGame");
        Assert.Equal(2, Application.openedURLs.Count(u => u == "market://details?id=com.example.game"));
        Assert.Equal(500, Coins);

        // In Design mode the prompt is RatePopUp, scaled to full size; DeleteAll clears the
        // earlier rating so level 8 can ask again.
        MyAdsManager.myScript.PopUpType = MyAdsManager.PopUpTypes.Design;
        PlayerPrefs.DeleteAll();
        Run("call MyAdsManager.CheckRate 8 1", "wait 1.5");
        Assert.Equal(1f, RateShareHandler.myScript.RatePopUp.transform.localScale.x);
        // Each menu reload, with a one-second wait for the load, shows the rate button before
        // RateGame and hides it after.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Run("wait 1");
        Assert.True(MenuManager.myScript.Btn_Rate.activeSelf);
        Run("call AdsManager.RateGame");
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Run("wait 1");
        Assert.False(MenuManager.myScript.Btn_Rate.activeSelf);
    }

    [Fact]
    public void Share_AtAShareLevel_SharesAndPaysTheBonusOnce()
    {
        ToMenu();
        // Level 2 asks to share; yes shares the store link and, 2.5 seconds later, pays 500.
        Run("call MyAdsManager.CheckShare 2 1", "wait 1.5", "call AdsManager.AlertCallback yes", "wait 2.5");
        Assert.Contains("Facebook share: Game https://play.google.com/store/apps/details?id=com.example.game", Output);
        Assert.Equal(500, Coins);
        // Sharing again from the button pays nothing more, and level 2 does not ask a second time.
        Run("call BtnAct_AdsRelated.Call_FbShare", "wait 2.5");
        Assert.Equal(500, Coins);
        Run("call MyAdsManager.CheckShare 2 1", "wait 1.5");
        Assert.Equal(1, Count(Output, "Share the game with your friends"));
    }

    [Fact]
    public void QuitDialog_YesQuits_NoDoesNothing()
    {
        ToMenu();
        // No leaves the engine running; only yes stops it.
        Run("call AdsManager.ShowAlertDialog Quit? Yes No Quit", "call AdsManager.AlertCallback no");
        Assert.True(Engine.Running);
        Run("call AdsManager.AlertCallback yes");
        Assert.False(Engine.Running);
    }

    [Fact]
    public void MoreGames_InstallingThePromotedGame_PaysOnce_AndPromotesTheNext()
    {
        ToMenu();
        // More Games opens the store search, and the popup button opens the promoted game's page.
        Run("call BtnAct_AdsRelated.Call_MoreGames", "call MoreGamesPopupHandler.BtnAct_MoreGame");
        Assert.Equal(new[] { "market://search?q=Example Games", "market://details?id=com.example.fighter2" }, Application.openedURLs.TakeLast(2));
        // Resuming before the promoted package is installed pays nothing.
        Run("call AdsManager.OnApplicationPause False");
        Assert.Equal(0, Coins);
        // Once installed, a resume pays 1000, promotes the next package and keeps the button
        // shown; a further resume adds nothing.
        Run("call MoreGamesPopupHandler.BtnAct_MoreGame", "call CaltaVoLibHandler.InstallPackage com.example.fighter2", "call AdsManager.OnApplicationPause False");
        Assert.Equal(1000, Coins);
        Assert.Equal("com.example.racer", AdsManager.Instance.currentPackageMoreGame);
        Assert.True(MoreGamesPopupHandler.Instance.MoreGameButton.activeSelf);
        Run("call AdsManager.OnApplicationPause False");
        Assert.Equal(1000, Coins);
    }

    [Fact]
    public void Social_SignInButtonAndItsLook_PagesPushAndPlusButton()
    {
        ToMenu();
        // After four seconds the player is signed in, so the button offers Sign Out.
        Run("wait 4");
        Assert.Equal("Sign Out", MenuManager.myScript.Text_GPSign.text);
        // Authenticate signs out; CheckSocialButtons then shows Sign In, the second sprite and
        // half-transparent social buttons.
        Run("call BtnAct_AdsRelated.Call_Authenticate", "call MenuManager.CheckSocialButtons", "wait 3");
        Assert.Equal("Sign In", MenuManager.myScript.Text_GPSign.text);
        Assert.Same(MenuManager.myScript.GPSignSprites[1], MenuManager.myScript.SignInImage.sprite);
        Assert.Equal(0.5f, MenuManager.myScript.SocialButtons[0].GetComponent<Image>().color.a);
        Run("call BtnAct_AdsRelated.Call_AchShow", "call BtnAct_AdsRelated.Call_LbShow", "call BtnAct_AdsRelated.Call_FBLike", "call MyAdsManager.Push_LB 7");
        Assert.Contains("Play Games: achievements page", Output);
        Assert.Contains("Play Games: score 7 pushed", Output);
        // Resuming while the +1 button is hidden does not refresh it; only the resume after Show
        // does.
        Run("call GPlusButtonHandler.Hide", "call GPlusButtonHandler.OnApplicationPause False", "call GPlusButtonHandler.Show", "call GPlusButtonHandler.OnApplicationPause False");
        Assert.Equal(1, Count(Output, "+1 button refreshed"));
    }

    [Fact]
    public void Coins_AddedEverywhere_ShowTheirToastAndBothTexts()
    {
        ToMenu();
        int total = 0;
        // Keeps the last total the event reports.
        AdsManager.CoinsAdded seen = t => total = t;
        AdsManager.CoinsAddedEvent += seen;
        Run("call AdsManager.AddCoins 300 True", "call MyAdsManager.Add_Coins 50", "call MenuManager.SetCoins -100", "call MyAdsManager.ShowToastMsg Hello 1");
        // Removed again because the event is static and would otherwise outlive this test.
        AdsManager.CoinsAddedEvent -= seen;
        // The last reported total is 300, from AddCoins, though the saved total goes on to 300 +
        // 50 - 100 = 250, shown on every cash text.
        Assert.Equal(300, total);
        Assert.Contains("Toast: 300 Coins added successfully", Output);
        Assert.Equal(250, MyAdsManager.myScript.Get_Coins());
        Assert.All(MenuManager.myScript.Text_TotalCash, t => Assert.Equal("250", t.text));
        // The Hello toast waits out its one-second delay, so it appears only after wait 1.
        Assert.DoesNotContain("Toast: Hello", Output);
        Run("wait 1");
        Assert.Contains("Toast: Hello", Output);
    }
}
