using System;
using UnityEngine;

/// <summary>
/// Grants BonusCoins once per calendar day and shows the daily-bonus panel DelayForShowBonus
/// seconds later.
/// </summary>
public class DailyBonusManager : MonoBehaviour
{
    public static DailyBonusManager myScript;

    /// <summary>
    /// Holds the day of the last bonus, as yyyyMMdd.
    /// </summary>
    public static string LastBonusDayPref = "LastBonusDayA";

    public int BonusCoins;
    public float DelayForShowBonus;

    void Awake()
    {
        myScript = this;
    }

    public void CheckDailyBonus()
    {
        string today = DateTime.Now.ToString("yyyyMMdd");
        if (PlayerPrefs.GetString(LastBonusDayPref) == today)
        {
            return;
        }

        PlayerPrefs.SetString(LastBonusDayPref, today);

        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.Add_Coins(BonusCoins);
        }
        else
        {
            MenuManager.myScript.SetCoins(BonusCoins);
        }

        Tween_DailyBonus.myScript.Invoke("Tween_In", DelayForShowBonus);
    }
}
