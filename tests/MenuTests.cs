/*
 * Exercises the menu scene through the same harness: start-up defaults, CameFrom routing, the
 * tweened panels, the level select, starting a game, and the jacket, shoe and stamina upgrade
 * screens. Reload sets CameFrom and loads Menu straight away with one frame step, skipping the
 * splash, so a test can revisit the menu with prepared prefs. Tests write PlayerPrefs before
 * ToMenu or Reload, so the menu's start-up code reads them. Coins re-reads the saved total on
 * every use, so checks always see the latest purchase.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Menu start, panels, level select, starting a game, upgrade screens.</summary>
public class MenuTests : GameTest
{
    static int Coins { get { return PlayerPrefs.GetInt(MyGamePrefs.TotalCoins); } }

    /// <summary>
    /// One Step runs the menu's start-up code before the caller's next line. Routing by CameFrom
    /// still needs a later wait.
    /// </summary>
    static void Reload(string cameFrom = "")
    {
        MyGamePrefs.CameFrom = cameFrom;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Program.Step();
    }

    /// <summary>
    /// Unlike the fight tests' check, this looks only at x scale and ignores whether the button is
    /// active.
    /// </summary>
    static bool Shown(GameObject[] buttons) { return buttons.All(b => b.transform.localScale.x == 1f); }

    [Fact]
    public void MenuStart_SetsDefaults_RoutesCameFrom_ThenWelcomesOnce_ThenTheDailyBonusOnceADay()
    {
        ToMenu();
        // A first start writes thirty '0' star digits, unlocks level 1, starts the menu music and
        // shows the welcome panel with no coins.
        Assert.Equal(new string('0', 30), PlayerPrefs.GetString(MyGamePrefs.LevelStars));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.Contains("Sound: MenuBG (loop)", Output);
        Assert.True(Shown(Tween_Menu.myScript.Btns));
        Assert.True(Shown(Tween_Welcome.myScript.Btns));
        Assert.Equal(0, Coins);
        Assert.Empty(Engine.Errors);

        // Coming back from a level complete opens the level select and pays 500 coins with the
        // daily bonus panel, then clears CameFrom.
        Reload("LC");
        Run("wait 3");
        Assert.True(Shown(Tween_SelectLevel.myScript.Btns));
        Assert.False(Shown(Tween_Menu.myScript.Btns));
        Assert.Equal(500, Coins);
        Assert.True(Tween_DailyBonus.myScript.BlackAlpha.activeSelf);
        Assert.Equal(string.Empty, MyGamePrefs.CameFrom);

        // Coins are still 500 after the second visit, so the bonus is paid only once on the same
        // day.
        Reload("Others");
        Run("wait 3");
        Assert.True(Shown(Tween_Mode.myScript.Btns));
        Assert.Equal(500, Coins);
    }

    [Fact]
    public void Fighter_ForALevel_IsLaraThenMale1ThenMale2_OnEveryScreen()
    {
        // There is no ToMenu in this test, so the tutorial flag is set directly to keep Reload
        // from routing into it.
        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        // Each tuple is a level, its fighter index and its loading background: 11 → 1, 4 → 0, 6 →
        // 2.
        foreach (var (level, fighter, background) in new[] { (11, 1, 1), (4, 0, 0), (6, 2, 2) })
        {
            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, level);
            PlayerPrefs.SetInt(MyGamePrefs.Selected_Level, level);
            Reload();
            Assert.Equal(fighter, UpgradeManager.myScript.Players.ToList().FindIndex(p => p.activeSelf));
            Run("call LevelSelManager.BtnAct_Level", "wait 1");
            // Selects the upgrade screen by fighter index: 0 is UpgradeM, 1 is UpgradeF, 2 is
            // UpgradeM2.
            Assert.True(Shown(new[] { Tween_UpgradeM.myScript.Btns, Tween_UpgradeF.myScript.Btns, Tween_UpgradeM2.myScript.Btns }[fighter]));
            Run("call MenuManager.LoadGame");
            Assert.Equal(background, Find<CheckLoadingBG>().LoadingBG.ToList().FindIndex(b => b.activeSelf));
        }
    }

    [Fact]
    public void Panels_TweenInAndOut()
    {
        ToMenu();
        Run("call Tween_Menu.Tween_Out", "call Tween_Menu.Char_Out", "wait 1");
        // After the out tweens, the title and buttons sit at x scale 0 and the third player at x =
        // -100. The direct-menu tween brings it back to -5.63.
        Assert.Equal(0f, Tween_Menu.myScript.Ttl.transform.localScale.x);
        Assert.All(Tween_Menu.myScript.Btns, b => Assert.Equal(0f, b.transform.localScale.x));
        Assert.Equal(-100f, Tween_Menu.myScript.Players[2].transform.localPosition.x);
        Run("call Tween_Menu.Tween_DirectMenu", "wait 1");
        Assert.True(Shown(Tween_Menu.myScript.Btns));
        Assert.Equal(-5.63f, Tween_Menu.myScript.Players[2].transform.localPosition.x);
        foreach (string panel in new[] { "Tween_Mode", "Tween_Credits", "Tween_DailyBonus", "Tween_GotoCoins", "Tween_LaraPopUp", "Tween_Welcome" })
        {
            Run("call " + panel + ".Tween_In", "wait 1");
            // Resolves the panel's type by name from the game's assembly and reads its public Btns
            // field by reflection, so every listed panel needs that field.
            Component tween = Named(panel).GetComponent(typeof(Tween_Mode).Assembly.GetType(panel));
            var buttons = (GameObject[])tween.GetType().GetField("Btns").GetValue(tween);
            Assert.True(Shown(buttons), panel);
            Run("call " + panel + ".Tween_Out", "wait 1");
            // After the out tween, a button passes if it is either inactive or at x scale 0.
            Assert.True(buttons.All(b => !b.activeInHierarchy || b.transform.localScale.x == 0f), panel);
        }
        Assert.False(Tween_GotoCoins.myScript.BlackAlpha.activeSelf);
        Assert.False(Tween_LaraPopUp.myScript.BlackAlpha.activeSelf);
    }

    [Fact]
    public void LevelSelect_ShowsStarsLocksAndSkip_PagesWithFadedEnds_AndOpensOnlyUnlockedLevels()
    {
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 3);
        // Star digits "23..." give level 1 two of its three stars.
        PlayerPrefs.SetString(MyGamePrefs.LevelStars, "23" + new string('0', 28));
        // The fail digits "012" give level 3 two fails, which shows a skip button on the third
        // tile only. The lock appears from tile four, since three levels are unlocked.
        PlayerPrefs.SetString(MyGamePrefs.Level_FailsCount, "012" + new string('0', 27));
        ToMenu();
        LevelDetails[] tiles = LevelSelManager.myScript.LevelsObjs.Select(o => o.GetComponent<LevelDetails>()).ToArray();
        Assert.Equal(new[] { true, true, false }, tiles[0].Stars.Select(s => s.activeSelf));
        Assert.Equal("Level 2", tiles[1].Text_LevelNo.text);
        Assert.Equal(new[] { false, false, true, false }, tiles.Take(4).Select(t => t.Btn_Skip.activeSelf));
        Assert.Equal(new[] { false, false, false, true }, tiles.Take(4).Select(t => t.LockIcon.activeSelf));

        // Prev on the first page followed by Next must leave one page offset (-1025) with the prev
        // button fully opaque.
        Run("call Tween_SelectLevel.Tween_In", "call LevelSelManager.BtnAct_Prev", "call LevelSelManager.BtnAct_Next", "wait 1");
        Assert.Equal(-1025f, LevelSelManager.myScript.LevelSet.transform.localPosition.x);
        Assert.Equal(1f, LevelSelManager.myScript.Btn_PrevLS.GetComponent<Image>().color.a);
        // Seven more Next calls stop the page count at 7, where the next button fades to half
        // alpha.
        for (int i = 0; i < 7; i++) Run("call LevelSelManager.BtnAct_Next");
        Assert.Equal(7, LevelSelManager.myScript.LevelSetCount);
        Assert.Equal(0.5f, LevelSelManager.myScript.Btn_NextLS.GetComponent<Image>().color.a);

        // Level 5 is locked, so choosing it leaves the selected level at 1. Level 3 opens the
        // UpgradeF screen.
        Run("call LevelDetails[5].BtnAct_Level");
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));
        Run("call LevelDetails[3].BtnAct_Level", "wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));
        Assert.True(Shown(Tween_UpgradeF.myScript.Btns));

        // Reward type 4 skips level 3, unlocking level 4 and removing both its lock and the third
        // tile's skip button.
        Run("call BtnAct_AdsRelated.Call_RewardVideo 4");
        Assert.Equal(4, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.False(tiles[2].Btn_Skip.activeSelf);
        Assert.False(tiles[3].LockIcon.activeSelf);

        // After Jack's level 1, either mode shows Randy alone.
        foreach (string mode in new[] { "BtnAct_SurvivalMode", "BtnAct_TimerAttackMode" })
        {
            Run("call LevelDetails[1].BtnAct_Level", "call LevelSelManager." + mode, "wait 1");
            Assert.Equal(new[] { true, false, false }, UpgradeManager.myScript.Players.Select(p => p.activeSelf));
            Assert.True(Shown(Tween_UpgradeM.myScript.Btns));
        }
    }

    [Fact]
    public void StartAGame_GoesThroughLoading_ToTheLevelsTheme_AndTheTutorialWhileDue()
    {
        // With the tutorial due, CheckForTutorial passes through Loading within 0.1 s and lands in
        // the first theme one second later.
        ToMenu(tutorialDone: false);
        Run("call MenuManager.CheckForTutorial", "wait 0.1");
        Assert.Equal("Loading", Engine.CurrentScene);
        Run("wait 1");
        Assert.Equal("F_Theme_1", Engine.CurrentScene);

        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        Reload();
        Run("call MenuManager.CheckForTutorial", "wait 0.1");
        Assert.Equal("Menu", Engine.CurrentScene);
        // Level 12 started in story mode must load the third theme.
        PlayerPrefs.SetInt(MyGamePrefs.Selected_Level, 12);
        Run("call MenuManager.Check_GameMode 0", "call MenuManager.LoadGame", "wait 1.2");
        Assert.Equal("F_Theme_3", Engine.CurrentScene);
    }

    [Fact]
    public void JacketScreens_BrowseBuyEquipAndUnlockByVideo()
    {
        ToMenu();
        foreach (string screen in new[] { "Upgrade_JacketM", "Upgrade_JacketM2" })
        {
            // The tests treat SetCoins as adding its argument, so the negated total brings the
            // coins to zero. The later 1500, 500 and 7000 calls rely on this.
            MenuManager.myScript.SetCoins(-Coins);
            string owned = screen == "Upgrade_JacketM" ? MyGamePrefs.Upgrade_JacketsM : MyGamePrefs.Upgrade_JacketsM2;
            string selected = screen == "Upgrade_JacketM" ? MyGamePrefs.Upgrade_JacketsM_Sel : MyGamePrefs.Upgrade_JacketsM2_Sel;
            Run("call " + screen + ".Set_UpgradeJacket", "call " + screen + ".BtnAct_UpgradePrev", "call " + screen + ".BtnAct_UpgradeNext");
            // With zero coins, buying must open the coins panel and leave every jacket unowned.
            Run("call Tween_GotoCoins.Tween_Out", "wait 1", "call " + screen + ".PurchaseCheck_GloveM");
            Assert.True(Tween_GotoCoins.myScript.BlackAlpha.activeSelf);
            Assert.Equal("00000", PlayerPrefs.GetString(owned));

            // 1500 coins buy the second jacket, leaving 500. Ownership becomes "01000" and the
            // selection becomes 2.
            Run("call MenuManager.SetCoins 1500", "call " + screen + ".PurchaseCheck_GloveM");
            Assert.Equal("01000", PlayerPrefs.GetString(owned));
            Assert.Equal(2, PlayerPrefs.GetInt(selected));
            Assert.Equal(500, Coins);
            Assert.True(UpgradeManager.myScript.PopUp_BlackAlpha.activeSelf && Shown(new[] { UpgradeManager.myScript.PopUp_BlackAlpha }));

            // One video unlocks and equips the first jacket at once, giving "11000".
            Run("call " + screen + ".BtnAct_UpgradePrev", "call " + screen + ".Call_VideoJacketM");
            Assert.Equal("11000", PlayerPrefs.GetString(owned));
            Assert.Equal(1, PlayerPrefs.GetInt(selected));
            // The third jacket needs more videos, so a toast asks for 2 more and ownership stays
            // unchanged.
            Run("call " + screen + ".BtnAct_UpgradeNext", "call " + screen + ".BtnAct_UpgradeNext", "call " + screen + ".Call_VideoJacketM", "wait 0.1");
            Assert.Contains("Toast: Watch More 2 Video(s) To Unlock the Upgrade!", Output);
            Assert.Equal("11000", PlayerPrefs.GetString(owned));
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShoeScreens_BuyAndEquip_OrSendToTheCoinsPanel()
    {
        ToMenu();
        foreach (var (screen, owned) in new[] { ("Upgrade_ShoeM", MyGamePrefs.Upgrade_ShoeM), ("Upgrade_ShoeM2", MyGamePrefs.Upgrade_ShoeM2), ("Upgrade_ShoeF", MyGamePrefs.Upgrade_ShoeF) })
        {
            Run("call MenuManager.SetCoins 2000", "call " + screen + ".Set_UpgradeShoe");
            // Five Next calls reach the fifth shoe, which 2000 coins cannot buy.
            for (int i = 0; i < 5; i++) Run("call " + screen + ".BtnAct_UpgradeNext");
            Run("call " + screen + ".PurchaseCheck_GloveM");
            Assert.Equal("00000", PlayerPrefs.GetString(owned));
            // Another 500 makes 2500, which buys the fifth shoe ("00001") and leaves 0, so that
            // shoe costs 2500.
            Run("call MenuManager.SetCoins 500", "call " + screen + ".PurchaseCheck_GloveM", "call " + screen + ".BtnAct_UpgradePrev", "call " + screen + ".BtnAct_UpgradeNext");
            Assert.Equal("00001", PlayerPrefs.GetString(owned));
            Assert.Equal(0, Coins);
        }
        // The last loop pass leaves the F screen with shoe 5 equipped and its base model hidden.
        Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeF_Sel));
        Assert.True(Upgrade_ShoeF.myScript.Btn_EquipedShoe.activeSelf);
        Assert.False(Upgrade_ShoeF.myScript.ShoeBaseObjM1.activeSelf);
        Assert.True(Upgrade_ShoeM2.myScript.Upgrade_ShoebjM[5].activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StaminaScreens_RiseALevelByCoinsOrVideos_UpToFull()
    {
        ToMenu();
        foreach (var (screen, level) in new[] { ("Upgrade_StaminaM", MyGamePrefs.Upgrade_StaminaM), ("Upgrade_StaminaM2", MyGamePrefs.Upgrade_StaminaM2), ("Upgrade_StaminaF", MyGamePrefs.Upgrade_StaminaF) })
        {
            // One video raises the stamina level to 1, and a purchase with no coins leaves it
            // there.
            Run("call " + screen + ".Set_CurrentStamina", "call " + screen + ".Call_VideoStaminaM");
            Assert.Equal(1, PlayerPrefs.GetInt(level));
            Run("call " + screen + ".Purchase_Stamina");
            Assert.Equal(1, PlayerPrefs.GetInt(level));
            Run("call MenuManager.SetCoins 7000");
            // 7000 coins pay for exactly four steps, from 1 to 5, ending at 0.
            for (int i = 0; i < 4; i++) Run("call " + screen + ".Purchase_Stamina");
            Assert.Equal(5, PlayerPrefs.GetInt(level));
            Assert.Equal(0, Coins);
        }
        // At level 5 the F screen reads full, with the bar at 1 and the buy button replaced by the
        // full-power button.
        Assert.Equal("12/12", Upgrade_StaminaF.myScript.Text_StaminaValue.text);
        Assert.Equal(1f, Upgrade_StaminaF.myScript.FillBar_Green.fillAmount);
        Assert.True(Upgrade_StaminaF.myScript.Btn_PowerFull.activeSelf);
        Assert.False(Upgrade_StaminaF.myScript.Btn_StaminaBuy.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
