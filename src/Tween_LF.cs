/*
 * Handles a level fail. It hides the count object, sets the game state to LevelFail, fades in two
 * backdrops, scales the buttons up, plays the LF sound and may schedule an upgrade reminder. It
 * also raises a per-level fail count, kept in PlayerPrefs as one character per level, but only
 * when the selected level is the unlocked one. It then asks the ads manager for a level-fail ad.
 * Tween_Out reverses only the first backdrop and the buttons.
 */
using UnityEngine;
using System.Linq;

public class Tween_LF : MonoBehaviour
{
    public static Tween_LF myScript;
    public GameObject[] Btns;
    public GameObject BlackAlpha, BlackAlpha2;


    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        // GameManager, SoundsManager, Tween_UpgradeReminder and MyAdsManager are each
        // null-checked, so the screen still animates when they are absent.
        if (GameManager.myScript != null)
        {
            if (GameManager.myScript.CountObj != null)
            {
                GameManager.myScript.CountObj.SetActive(false);
            }

            GameManager.myScript.m_GameState = GameManager.e_GameState.LevelFail;
        }

        AlphaScript.AlphFade(BlackAlpha, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(BlackAlpha2, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10d, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LF, false);
        }

        //Promote For Upgarde If Lose 3 Times
        MyGamePrefs.LevelFailTimes++;
        // Fires on the third fail counted since the last reset; Tween_Menu.Tween_In also resets
        // the counter to 0. The counter goes back to 0 here whether or not a reminder is
        // scheduled, so with full stamina the next check comes three fails later.
        if (MyGamePrefs.LevelFailTimes >= 3)
        {
            
                // The stamina key checked is chosen by the same level grouping as the fighter
                // shown: F for Lara levels, M for Male1 levels, M2 otherwise.
                if (MyGamePrefs.LaraLevels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
                {
                    // A stamina value of 5 or more means no reminder is scheduled.
                    if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF) < 5)
                    {
                        if (Tween_UpgradeReminder.myScript != null)
                        {
                            // Scheduled 1.5 s later, after this screen's 0.2 s fades and button
                            // scaling have run.
                            Tween_UpgradeReminder.myScript.Invoke("Tween_In", 1.5f);
                        }
                    }
                }
                else
                {
                    if (MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
                    {
                        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM) < 5)
                        {
                            if (Tween_UpgradeReminder.myScript != null)
                            {
                                Tween_UpgradeReminder.myScript.Invoke("Tween_In", 1.5f);
                            }
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2) < 5)
                        {
                            if (Tween_UpgradeReminder.myScript != null)
                            {
                                Tween_UpgradeReminder.myScript.Invoke("Tween_In", 1.5f);
                            }
                        }
                    }
                }
        

            MyGamePrefs.LevelFailTimes = 0;
        }

        // Level_FailsCount holds one character per level, with level n at index n - 1. The string
        // must be at least Selected_Level characters long, or the indexing below throws.
        char[] MyChar = PlayerPrefs.GetString(MyGamePrefs.Level_FailsCount).ToCharArray();
        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels))//Top Level Only
        {
            // Replaying an earlier level skips this block. Example: Selected_Level 3 reads index
            // 2, converts it with TypeCasting.CharToInt, adds 1, writes the converted result back
            // at index 2 and saves the whole string.
            int count = TypeCasting.CharToInt(MyChar[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1]);
            count++;
            MyChar[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1] = TypeCasting.IntToChar(count, 0);
            PlayerPrefs.SetString(MyGamePrefs.Level_FailsCount, new string(MyChar));

            // Reads the string back from PlayerPrefs only to log the saved character.
            char[] MyChar2 = PlayerPrefs.GetString(MyGamePrefs.Level_FailsCount).ToCharArray();
            print("This is Saved LF Count : " + MyChar2[PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1]);
        }

        if (MyAdsManager.myScript != null)
        {
            // Passes the selected level whether or not the fail count changed above.
            MyAdsManager.myScript.LevelFailAd(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level));
        }
    }
    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0f, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

}
