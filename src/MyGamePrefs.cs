/*
 * Holds the shared PlayerPrefs key names plus static tables that map levels to characters and
 * theme scenes. The key strings, not the field names, are what end up in storage, so changing a
 * value makes earlier saved data unreachable under the new key. All fields are public static and
 * not readonly, so any script can read or reassign them at runtime.
 */
using UnityEngine;

public class MyGamePrefs : MonoBehaviour
{

    public static string Is_Rated = "Is_RatedA";
    public static string Is_Shared = "Is_SharedB";
    public static string Is_RewardShared = "Is_RewardSharedC";
    public static string Unlckd_Levels = "Unlocked_LevelsA";
    public static string Unlckd_MGloves = "Unlocked_Gloves";
    public static string TotalCoins = "TotalCoinsB";
    public static string Selected_Level = "Selected_LevelA";
    public static string SelectedGameMode = "SelectedGameModeA";
    public static string LevelStars = "LevelStarsA";

   


    public static string Upgrade_HairM = "Upgrade_HairMA";
    public static string Upgrade_JacketsM = "Upgrade_JacketsMA";
    public static string Upgrade_TattooM = "Upgrade_TattooMA";
    public static string Upgrade_GloveM = "Upgrade_GlovesMA";
    public static string Upgrade_ShoeM = "Upgrade_ShoeMA";
    public static string Upgrade_StaminaM = "Upgrade_StaminaMA";


    public static string Upgrade_HairM2 = "Upgrade_HairMA2";
    public static string Upgrade_JacketsM2 = "Upgrade_JacketsMA2";
    public static string Upgrade_TattooM2 = "Upgrade_TattooMA2";
    public static string Upgrade_GloveM2 = "Upgrade_GlovesMA2";
    public static string Upgrade_ShoeM2 = "Upgrade_ShoeMA2";
    public static string Upgrade_StaminaM2 = "Upgrade_StaminaMA2";

    public static string Upgrade_HairM_Sel = "Upgrade_HairM_SelA";
    public static string Upgrade_JacketsM_Sel = "Upgrade_JacketsM_SelA";
    public static string Upgrade_TattooM_Sel = "Upgrade_TattooM_SelA";
    public static string Upgrade_GloveM_Sel = "Upgrade_GlovesM_SelA";
    public static string Upgrade_ShoeM_Sel = "Upgrade_ShoeM_SelA";

    public static string Upgrade_HairM2_Sel = "Upgrade_HairM2_SelA";
    public static string Upgrade_JacketsM2_Sel = "Upgrade_JacketsM2_SelA";
    public static string Upgrade_TattooM2_Sel = "Upgrade_TattooM2_SelA";
    public static string Upgrade_GloveM2_Sel = "Upgrade_GlovesM2_SelA";
    public static string Upgrade_ShoeM2_Sel = "Upgrade_ShoeM2_SelA";

    public static string Upgrade_HairF = "Upgrade_HairFA";
    public static string Upgrade_JacketsF = "Upgrade_JacketsFA";
    public static string Upgrade_TattooF = "Upgrade_TattooFA";
    public static string Upgrade_GloveF = "Upgrade_GlovesFA";
    public static string Upgrade_ShoeF = "Upgrade_ShoeFA";
    public static string Upgrade_StaminaF = "Upgrade_StaminaFA";

    public static string Upgrade_HairF_Sel = "Upgrade_HairF_SelA";
    public static string Upgrade_JacketsF_Sel = "Upgrade_JacketsF_SelA";
    public static string Upgrade_TattooF_Sel = "Upgrade_TattooF_SelA";
    public static string Upgrade_GloveF_Sel = "Upgrade_GlovesF_SelA";
    public static string Upgrade_ShoeF_Sel = "Upgrade_ShoeF_SelA";

    /// <summary>
    /// Three keys, one per special power, addressed by index.
    /// </summary>
    public static string[] UnlockSpecialPowerAt = {"UnlockSpecialPowerAtA1",
                                                                            "UnlockSpecialPowerAtA2",
                                                                            "UnlockSpecialPowerAtA3"
                                                                            };

    public static string IsNeedTut = "IsNeedTutA";
    public static string IsWelcome = "IsWelcomeA";
    public static string IsLaraUnlckd = "IsLaraUnlckdA";
    public static string IsRandyUnlckd = "IsRandyUnlckdA";
    public static string UnlockedPowerUps = "UnlockedPowerUpsA";

    /// <summary>
    /// Kept only in memory, not in PlayerPrefs: it survives scene loads within a session and is
    /// emptied by MenuManager.Start after use.
    /// </summary>
    public static string CameFrom = string.Empty;

    /// <summary>
    /// Together the three level lists cover levels 1 to 30 with each level in exactly one list (3 +
    /// 14 + 13 = 30); MenuManager.Start tests LaraLevels and Male1Levels and treats everything else
    /// as the third player.
    /// </summary>
    public static int[] LaraLevels = { 3, 11, 17 };
    public static int[] Male2Levels = { 1, 2, 6,8,10,13,15, 18,20,22,24,26,28,30 };
    public static int[] Male1Levels = { 4,5,7,9,12, 14,16,19,21, 23,25,27,29 }; 
    /// <summary>
    /// Six scene names, one per block of five levels, which LoadGame indexes 0–5 for levels up to
    /// 30.
    /// </summary>
    public static string[] Themes = { "F_Theme_1", "F_Theme_2", "F_Theme_3","F_Theme_4","F_Theme_5", "F_Theme_6" };

    /// <summary>
    /// A static in-memory counter, reset only when the app restarts or code sets it, separate from
    /// the stored per-level fail string under Level_FailsCount.
    /// </summary>
    public static int LevelFailTimes = 0;
    public static string Level_FailsCount = "Level_FailsCountAA";
    public static string Count_Punches = "Count_PunchesA";
    public static string Count_Kicks = "Count_KicksA";

}
