/*
 * Drives the fight scenes through the shared GameTest harness. xUnit builds a new instance for
 * each test, so the base constructor resets the engine, the save folder, the random seed and the
 * console before every one. Tests reach a level through ToMenu and ToGame, then feed scripted
 * lines (wait, tap, swipe, key, call) to Program.Execute and check component fields, PlayerPrefs,
 * scene names and the captured output. Play bundles menu, level load and countdown, so move, timer
 * and panel tests begin in GamePlay. Nearly every test ends by requiring Engine.Errors to be
 * empty, so a logged error fails it even when the other checks pass.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The fight scene: its level, countdown, moves, tutorial, formation, timer, end panels and camera.</summary>
public class FightTests : GameTest
{
    /// <summary>
    /// A button counts as shown only when it is active in the hierarchy and its x and y scale are
    /// exactly 1. The z scale is copied from the object itself, so a tween that leaves z alone
    /// still passes. An object caught mid-tween at 0.98 counts as hidden, so waits before this
    /// check must let the tweens finish.
    /// </summary>
    static bool Shown(GameObject go) { return go.activeInHierarchy && go.transform.localScale == new Vector3(1, 1, go.transform.localScale.z); }

    /// <summary>
    /// Escaping makes characters such as ':' or '.' match literally, and non-overlapping matches
    /// are counted. The timer test uses it to prove that the fail log line is printed exactly once
    /// when time runs out.
    /// </summary>
    static int Count(string text, string line) { return Regex.Matches(text, Regex.Escape(line)).Count; }

    /// <summary>Menu, the level's fight scene, and the countdown played out.</summary>
    void Play(int level)
    {
        ToMenu();
        ToGame(level);
        // Six seconds cover the countdown: the countdown test shows four texts 1.5 s apart (4 ×
        // 1.5 = 6), after which the state must already be GamePlay.
        Run("wait 6");
        Assert.Equal(GameManager.e_GameState.GamePlay, GameManager.myScript.m_GameState);
    }

    [Fact]
    public void ThemeStart_EnablesTheLevel_SpawnsItsEnemy_ShowsCountsPanelAd_AndTheEquippedJacket()
    {
        ToMenu();
        // Coins and the jacket choice are written before the level loads, so the fight scene's
        // start-up reads them. The selection 2 shows up as index 1 of Upgrade_JacketObjM.
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 1200);
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_JacketsM_Sel, 2);
        ToGame(7);
        Run("wait 0.5");
        Assert.Equal("F_Theme_2", Engine.CurrentScene);
        // Exactly one level object may be active, and it must be the one for the selected level.
        Assert.Equal(new[] { "Level 7" }, Level_Manager.myScript.mg_Levels.Where(l => l.activeSelf).Select(l => l.name));
        Assert.True(AIChar_Generator.myScript.mg_CurrentAIChar.transform.position == AIChar_Generator.myScript.AI_FightPosR.transform.position);
        // In story mode the counter shows kills over the level's enemy total, which is 4 for level
        // 7.
        Assert.Equal("0/4", GameManager.myScript.Text_EnemyCount.text);
        Assert.Equal("1200", GameManager.myScript.Text_TotalCoins.text);
        Assert.All(Tween_PlayArea.myScript.Btns, b => Assert.True(Shown(b)));
        Assert.Contains("player_status InGame=7", Output);
        Assert.True(UpgradeInGame.myScript.Upgrade_JacketObjM[1].activeSelf);
        Assert.False(UpgradeInGame.myScript.Upgrade_JacketObjM[0].activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Countdown_ShowsFourTexts_ThenStartsSwipesPlayTheEnemyAndTheTimer()
    {
        ToMenu();
        ToGame(1);
        Counting counting = Find<Counting>();
        // Each pass checks that only the i-th counting text is active and swipes are still locked,
        // then advances 1.5 s to the next text.
        for (int i = 0; i < 4; i++)
        {
            // Compares element by element: for i = 2 the expected sequence is false, false, true,
            // false.
            Assert.Equal(Enumerable.Range(0, 4).Select(j => j == i), counting.Text_Count.Select(t => t.gameObject.activeSelf));
            Assert.False(Swipe_Controller.myScript.Is_Swipe);
            Run("wait 1.5");
        }
        Assert.DoesNotContain(counting.Text_Count, t => t.gameObject.activeSelf);
        Assert.True(Swipe_Controller.myScript.Is_Swipe);
        Assert.Equal(GameManager.e_GameState.GamePlay, GameManager.myScript.m_GameState);
        Assert.True(AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().StartFight);
        Assert.True(TimerScript.myScript.TimerCanRun);
        // The Counting object switches itself off only after this extra second, not at the moment
        // play starts.
        Run("wait 1");
        Assert.False(counting.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PlayerMoves_FollowTapsAndSwipes_AndTheTrailFollowsTheTouchUnlessPaused()
    {
        Play(1);
        // An up-right swipe from (500,200) to (700,400) must give the high right kick. The
        // downward swipe at x = 900 gives the right uppercut, and the tap at x = 300 gives the
        // left punch.
        Run("swipe 500 200 700 400");
        Assert.Equal(PlayerController.PlayerAnimStates.Kick_HighR1, PlayerController.myScript.PlayerState);
        Run("swipe 900 500 900 200");
        Assert.Equal(PlayerController.PlayerAnimStates.MidUpperCut_R, PlayerController.myScript.PlayerState);
        Run("tap 300 300");
        Assert.Equal(PlayerController.PlayerAnimStates.Puch_L1, PlayerController.myScript.PlayerState);
        FingerTrail trail = FingerTrail.myScript;
        // The trail is expected at the touch point converted to world space, with z forced to 1.
        Vector3 touch = trail.MyCam.ScreenToWorldPoint(new Vector3(300, 300));
        Assert.True(trail.TrailR.transform.localPosition == new Vector3(touch.x, touch.y, 1f));
        // With time stopped, the tap at (1000,600) must leave the trail where the earlier tap put
        // it.
        Time.timeScale = 0;
        Run("tap 1000 600");
        Assert.True(trail.TrailR.transform.localPosition == new Vector3(touch.x, touch.y, 1f));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Tutorial_ShowsTheFirstHintAndSkip_HidesPause_AndSkipEndsItOnTheModes()
    {
        // Leaving IsNeedTut unset makes CheckForTutorial start the tutorial instead of staying in
        // the menu.
        ToMenu(tutorialDone: false);
        Run("call MenuManager.CheckForTutorial", "wait 1.5");
        Assert.Equal(GameManager.GameModes.Tutorial, GameManager.myScript.GameMode);
        // The tutorial fight counts kills out of 2. It hides the pause button and offers skip
        // instead.
        Assert.Equal("0/2", GameManager.myScript.Text_EnemyCount.text);
        Assert.False(Tween_PlayArea.myScript.BtnPause.activeSelf);
        Assert.True(Tween_PlayArea.myScript.BtnSkip.activeSelf);
        Run("wait 4");
        Assert.Equal(1, TutorialManager.myScript.TutAt);
        Assert.True(TutorialManager.myScript.Tap_Right.activeSelf);
        // Calling End_Tut stands in for pressing skip, and must return to the menu with the
        // tutorial marked done.
        Run("call TutorialManager.End_Tut", "wait 1");
        AssertTutorialDone();
    }

    /// <summary>
    /// Shared check for a finished tutorial: the scene is Menu, the prefs flag reads "Done",
    /// CameFrom is cleared, and the mode buttons are fully shown.
    /// </summary>
    void AssertTutorialDone()
    {
        Assert.Equal("Menu", Engine.CurrentScene);
        Assert.Equal("Done", PlayerPrefs.GetString(MyGamePrefs.IsNeedTut));
        Assert.Equal(string.Empty, MyGamePrefs.CameFrom);
        Assert.All(Tween_Mode.myScript.Btns, b => Assert.True(Shown(b)));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Formation_SpawnsBothSides_FillsTheSlots_AndKeySSendsTheLastWaiter()
    {
        ToMenu();
        ToGame(3);
        Run("wait 0.5");
        InstatiateAI ai = InstatiateAI.Instance;
        // Half a second into level 3, two enemies exist in total across the attacking list and
        // both waiting lists.
        Assert.Equal(2, ai.AttackingAI.Count + ai.WaitingAIL.Count + ai.WaitingAIR.Count);
        // Single throws unless exactly one waiter exists across both sides.
        GameObject waiter = ai.WaitingAIL.Concat(ai.WaitingAIR).Single();
        // Finds the one slot, left or right, whose CurrentObj is that waiter. Single throws if
        // none or several match.
        WaitPos slot = ai.LWaitpos.Concat(ai.RWaitpos).Select(p => p.GetComponent<WaitPos>()).Single(p => p.CurrentObj == waiter);
        Assert.Equal(WaitPos.SlotStatus.Occupied, slot.Slot_Status);
        Assert.True(waiter.transform.position == slot.transform.position);
        // After key S and 0.6 s, the waiter must be the last attacker, its slot freed and emptied,
        // and the enemy standing on the right fight position.
        Run("key A", "key S", "wait 0.6");
        Assert.Same(waiter, ai.AttackingAI.Last());
        Assert.Empty(ai.WaitingAIL.Concat(ai.WaitingAIR));
        Assert.Equal(WaitPos.SlotStatus.Free, slot.Slot_Status);
        Assert.Null(slot.CurrentObj);
        Assert.True(waiter.transform.position == AIChar_Generator.myScript.AI_FightPosR.transform.position);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelTimer_CountsDown_AndAtZeroShowsTheFailPanelOnce()
    {
        Play(1);
        Run("wait 10");
        // Ten seconds in, the timer text must read "52". Another 55 s must bring it to "0" and
        // switch the state to LevelFail.
        Assert.Equal("52", TimerScript.myScript.Text_Timer.text);
        Run("wait 55");
        Assert.Equal("0", TimerScript.myScript.Text_Timer.text);
        Assert.Equal(GameManager.e_GameState.LevelFail, GameManager.myScript.m_GameState);
        Assert.All(Tween_LF.myScript.Btns, b => Assert.True(Shown(b)));
        // The save log must appear once, so reaching zero may not trigger the fail handling on
        // several frames.
        Assert.Equal(1, Count(Output, "This is Saved LF Count"));
        // The fail counts are one digit per level. Level 1 failing once makes the string start
        // with '1', with the next three levels still at '0'.
        Assert.StartsWith("1000", PlayerPrefs.GetString(MyGamePrefs.Level_FailsCount));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelComplete_ShowsThePanel_PlaysLCMusic_AndTheLevelsFighter()
    {
        Play(11);
        // Opens the level-complete panel and its ad call directly, without winning the fight.
        Run("call Tween_LC.Tween_In", "call AdCalls.Call_AtLC", "wait 1.5");
        Assert.All(Tween_LC.myScript.Btns, b => Assert.True(Shown(b)));
        Assert.True(Named("LC").GetComponent<AudioSource>().isPlaying);
        Assert.False(Named("MenuBG").GetComponent<AudioSource>().isPlaying);
        Assert.False(PlayArea_Controller.myScript.MyPlayer.activeSelf);
        // For level 11 only the middle fighter of the panel's three is shown, while the fight's
        // own player object is hidden.
        Assert.Equal(new[] { false, true, false }, Tween_LC.myScript.Players.Select(p => p.activeSelf));
        Assert.Contains("player_status LevelComplete=11", Output);
        Assert.Contains("Score Push Here", Output);
        Assert.Contains("Play Games: achievement achievement_level10 unlocked", Output);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BackToTheMenu_LCOpensTheLevelSelect_AndLFTheLevelsFightersUpgradeScreen()
    {
        ToMenu();
        ToGame(3);
        // BtnAct_Menu with "LC" must land on the level select, and with "LF" on the upgrade screen
        // of level 3's fighter, leaving the level select hidden.
        Run("call GameManager.BtnAct_Menu LC", "wait 1");
        Assert.Equal("Menu", Engine.CurrentScene);
        Assert.All(Tween_SelectLevel.myScript.Btns, b => Assert.True(Shown(b)));
        ToGame(3);
        Run("call GameManager.BtnAct_Menu LF", "wait 1");
        Assert.All(Tween_UpgradeF.myScript.Btns, b => Assert.True(Shown(b)));
        Assert.False(Shown(Tween_SelectLevel.myScript.Btns[0]));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelFail_ShowsThePanel_CountsTheTopLevelsFail_AndAsksForTheFailAd()
    {
        Play(5);
        Run("call Tween_LF.Tween_In", "wait 2.5");
        Assert.Equal(GameManager.e_GameState.LevelFail, GameManager.myScript.m_GameState);
        Assert.All(Tween_LF.myScript.Btns, b => Assert.True(Shown(b)));
        Assert.True(Named("LF").GetComponent<AudioSource>().isPlaying);
        // ToGame raised the unlocked level to 5, so failing it marks the fifth of the thirty
        // digits with '1' and leaves all others at '0'.
        Assert.Equal("000010000000000000000000000000", PlayerPrefs.GetString(MyGamePrefs.Level_FailsCount));
        Assert.Contains("This is Saved LF Count : 1", Output);
        Assert.Contains("player_status LevelFail=5", Output);
        // A single fail must not bring up the upgrade reminder.
        Assert.False(Shown(Tween_UpgradeReminder.myScript.Btns[0]));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ResumeByVideo_PausesTheFight_ThenTheVideoResumesIt()
    {
        Play(1);
        Run("call Tween_GameResumeLife.Tween_In", "wait 0.5");
        // The same handler is checked before and after, so the video resumes the enemy that was
        // paused rather than spawning another.
        AIChar_Handler enemy = AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>();
        Assert.Equal(GameManager.e_GameState.Life, GameManager.myScript.m_GameState);
        Assert.False(Swipe_Controller.myScript.Is_Swipe);
        Assert.False(enemy.StartFight);
        Assert.True(Shown(Tween_GameResumeLife.myScript.Panel));
        // Reward type 2 must restore GamePlay, unlock swipes, restart the enemy and hide the
        // panel.
        Run("call BtnAct_AdsRelated.Call_RewardVideo 2");
        Assert.Equal(GameManager.e_GameState.GamePlay, GameManager.myScript.m_GameState);
        Assert.True(Swipe_Controller.myScript.Is_Swipe);
        Assert.True(enemy.StartFight);
        Assert.False(Shown(Tween_GameResumeLife.myScript.Panel));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Camera_FollowsTheTargetOnZ_AndSetCamAngTiltsAndReturns()
    {
        Play(1);
        CameraSlideFollow cam = CameraSlideFollow.myScript;
        // The target is moved on all three axes, but after 2 s only z carries over: (2,3,4) gives
        // a pivot at (0,0,4).
        cam.TargetObj.transform.localPosition = new Vector3(2, 3, 4);
        Run("wait 2");
        Assert.True(cam.Pivot.transform.localPosition == new Vector3(0, 0, 4));
        // A 1 s tilt to (10,20,0) must still be held at 0.7 s and back to zero by 1.7 s.
        cam.StartCoroutine(cam.Set_CamAng(new Vector3(10, 20, 0), 1f));
        Run("wait 0.7");
        Assert.True(cam.MyCamera.transform.localEulerAngles == new Vector3(10, 20, 0));
        Run("wait 1");
        Assert.True(cam.MyCamera.transform.localEulerAngles == Vector3.zero);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ThreeFailsOnAMale1Level_RemindWhenRandysStaminaIsUnderFive()
    {
        Play(4);
        // Stamina values are written after the level has loaded but before the three fails, so the
        // fail handling reads them.
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM, 0);
        PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaM2, 5);
        Run("call Tween_LF.Tween_In", "call Tween_LF.Tween_In", "call Tween_LF.Tween_In", "wait 1");
        // The reminder is not up one second after the third fail, but it is fully shown with its
        // dark backdrop a second later.
        Assert.False(Shown(Tween_UpgradeReminder.myScript.Btns[0]));
        Run("wait 1");
        Assert.All(Tween_UpgradeReminder.myScript.Btns, b => Assert.True(Shown(b)));
        Assert.True(Tween_UpgradeReminder.myScript.BlackAlpha.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Tutorial_EveryHintIsClearedByItsSwipe_InOrder_ThenItIsDoneAndTheModesOpen()
    {
        ToMenu(tutorialDone: false);
        // The wait lets the tutorial reach its first hint before the loop starts checking steps.
        Run("call MenuManager.CheckForTutorial", "wait 7.5");
        TutorialManager tut = TutorialManager.myScript;
        // The steps are listed in the order the tutorial presents them, so TutAt runs 1, 2, 3, 9,
        // 10, 4, 5, 6, 7, 11, 12, 8 rather than in number order.
        var steps = new (int step, GameObject hint, string move)[]
        {
            (1, tut.Tap_Right, "tap 900 300"), (2, tut.Swipe_Right, "swipe 500 300 800 300"),
            (3, tut.Swipe_Right_UC, "swipe 500 200 700 400"), (9, tut.Swipe_UP_R, "swipe 900 200 900 500"),
            (10, tut.Swipe_Down_R, "swipe 900 500 900 200"), (4, tut.Swipe_Right_DC, "swipe 500 400 700 200"),
            (5, tut.Tap_Left, "tap 300 300"), (6, tut.Swipe_Left, "swipe 800 300 500 300"),
            (7, tut.Swipe_Left_UC, "swipe 800 200 600 400"), (11, tut.Swipe_UP_L, "swipe 300 200 300 500"),
            (12, tut.Swipe_Down_L, "swipe 300 500 300 200"), (8, tut.Swipe_Left_DC, "swipe 800 400 600 200"),
        };
        foreach (var s in steps)
        {
            Assert.Equal(s.step, tut.TutAt);
            Assert.True(s.hint.activeSelf);
            Run(s.move);
            // The hint must disappear at once after its move, before the 0.6 s pause that lets the
            // next hint come up.
            Assert.False(s.hint.activeSelf, "hint " + s.step + " stays");
            Run("wait 0.6");
        }
        Run("wait 1");
        AssertTutorialDone();
    }

    [Fact]
    public void ATouchPressedInTheCountdown_AndReleasedAfterIt_IsATap()
    {
        ToMenu();
        ToGame(1);
        // The press starts during the countdown, while swipes are still locked, and stays held for
        // the whole six seconds.
        Input.SetMouse(true, new Vector3(1000, 300));
        Run("wait 6");
        Assert.True(Swipe_Controller.myScript.Is_Swipe);
        Input.SetMouse(false, new Vector3(1000, 300));
        // One frame processes the release, which must read as a tap on the right and give the
        // right punch.
        Program.Step();
        Assert.Equal(PlayerController.PlayerAnimStates.Puch_R1, PlayerController.myScript.PlayerState);
    }

    [Fact]
    public void SeveralWaiters_KeySSendsAWaitingEnemy_FreesItsSlot_AndMovesThatOne()
    {
        ToMenu();
        // Seed 2 replaces the base seed 1 before the level loads, so level 3 spawns four enemies
        // and several of them wait in slots.
        UnityEngine.Random.InitState(2);
        ToGame(3);
        InstatiateAI ai = InstatiateAI.Instance;
        Assert.Equal(4, ai.MaxAIinLevel);
        Assert.Same(ai.AttackingAI.Last(), AIChar_Generator.myScript.mg_CurrentAIChar);
        for (int i = 0; i < 3; i++)
        {
            // The waiters are copied before each send, so the enemy sent can be checked against
            // the list as it was.
            var waiting = ai.WaitingAIL.Concat(ai.WaitingAIR).ToList();
            Run("key S", "wait 0.6");
            GameObject sent = ai.AttackingAI.Last();
            Assert.Contains(sent, waiting);
            Assert.DoesNotContain(sent, ai.WaitingAIL.Concat(ai.WaitingAIR));
            Assert.True(sent.transform.position == AIChar_Generator.myScript.AI_FightPosR.transform.position);
            foreach (WaitPos p in ai.LWaitpos.Concat(ai.RWaitpos).Select(p => p.GetComponent<WaitPos>()))
            {
                Assert.NotSame(sent, p.CurrentObj);
                // Each slot's status must match its occupant: Free exactly when CurrentObj is
                // null.
                Assert.Equal(p.CurrentObj == null, p.Slot_Status == WaitPos.SlotStatus.Free);
            }
        }
        // The first attacker plus three sent waiters give four distinct attackers, the level's
        // maximum.
        Assert.Equal(4, ai.AttackingAI.Distinct().Count());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OutsideStory_TheThemeFollowsTheUnlockedLevel_AndKillsShowAlone()
    {
        ToMenu();
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 12);
        // Mode 1 with level 12 unlocked picks the third theme even though level 3 is selected. The
        // enemy counter then shows the kill count alone, without a total.
        ToGame(3, 1);
        Assert.Equal("F_Theme_3", Engine.CurrentScene);
        Assert.Equal("0", GameManager.myScript.Text_EnemyCount.text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void KeyD_OnLevel20_SpawnsTheSecondBoss()
    {
        Play(20);
        Run("key D");
        // On level 20, key D must replace the enemy with one whose name starts "Boss 2".
        Assert.StartsWith("Boss 2", AIChar_Generator.myScript.mg_CurrentAIChar.name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FailOnAnEarlierLevel_LeavesTheFailCountsAlone()
    {
        ToMenu();
        // Level 5 is unlocked while level 2 is played, so the fail counts stay thirty zeros and
        // nothing is logged.
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 5);
        ToGame(2);
        Run("call Tween_LF.Tween_In");
        Assert.Equal(new string('0', 30), PlayerPrefs.GetString(MyGamePrefs.Level_FailsCount));
        Assert.DoesNotContain("This is Saved LF Count", Output);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DoubleReward_PaysTheLevelRewardOnce_ThroughTheVideo()
    {
        Play(1);
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 100);
        // Reward type 3 adds the level reward on top of 100 coins, giving 350. The second
        // VideoRewardSuccess must leave 350, so the reward is paid once.
        Run("call BtnAct_AdsRelated.Call_RewardVideo 3");
        Assert.Equal("350", GameManager.myScript.Text_TotalCoins.text);
        Run("call AdsManager.VideoRewardSuccess");
        Assert.Equal(350, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ClampAngle_WrapsIntoZeroTo360_AndClampsToTheWrappedBounds()
    {
        // -30 wraps to 330, and 370 wraps to 10. 60 is clamped to 45. -60 wraps to 300 and is
        // clamped to the wrapped bound -45 + 360 = 315. 100 with bounds 0 to 90 clamps to 90.
        Assert.Equal(330f, CameraSlideFollow.ClampAngle(-30, -45, 45));
        Assert.Equal(10f, CameraSlideFollow.ClampAngle(370, -45, 45));
        Assert.Equal(45f, CameraSlideFollow.ClampAngle(60, -45, 45));
        Assert.Equal(315f, CameraSlideFollow.ClampAngle(-60, -45, 45));
        Assert.Equal(90f, CameraSlideFollow.ClampAngle(100, 0, 90));
    }
}
