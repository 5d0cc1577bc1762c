using UnityEngine;

/// <summary>
/// Unlocks each Play Games achievement once the unlocked-level count reaches its level;
/// AchievementIds[i] goes with UnlockAtLevels[i].
/// </summary>
public class AchievementUnlockHandler : MonoBehaviour
{
    public static AchievementUnlockHandler myScript;

    /// <summary>
    /// Prefix of the per-achievement key that records it as unlocked.
    /// </summary>
    public static string AchievementUnlockedPref = "AchievementUnlockedA_";

    public string[] AchievementIds;
    public int[] UnlockAtLevels;

    void Awake()
    {
        myScript = this;
    }

    public void Check_AchievementUnlock()
    {
        for (int i = 0; i < AchievementIds.Length; i++)
        {
            string key = AchievementUnlockedPref + AchievementIds[i];
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= UnlockAtLevels[i] && !PlayerPrefs.HasKey(key))
            {
                PlayGameServicesHandler.Instance.UnlockAchievement(AchievementIds[i]);
                FirebaseAnalyticsHandler.AchievementUnlocked();
                PlayerPrefs.SetString(key, "Done");
            }
        }
    }
}
