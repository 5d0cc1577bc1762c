/*
 * Hides purchase buttons whose content the saved PlayerPrefs data already shows as owned. Start
 * runs Check_AllInApps once, which runs every check and then calls CheckAch_Unlock on MyAdsManager
 * if that static handle is set. Each check reads PlayerPrefs through keys held in MyGamePrefs, and
 * when its condition holds it deactivates every non-null GameObject in the matching array; nothing
 * here ever reactivates a button. Upgrade values are strings whose characters are compared with
 * '1', plus an integer stamina value compared with 5. The three per-character checks each end by
 * calling Check_UnlockAllUpgrades, so that combined check runs several times within one
 * Check_AllInApps.
 */
using UnityEngine;

public class InAppChecker : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake, giving access to the instance that woke last.
    /// </summary>
    public static InAppChecker myScript;
    /// <summary>
    /// Each Btn_ array may hold several objects for the same product; every loop below skips null
    /// entries, so gaps in the inspector arrays are tolerated.
    /// </summary>
    public GameObject[] Btn_UnlockAllLevels;
    public GameObject[] Btn_UnlockAllRandysUpgrade;
    public GameObject[] Btn_UnlockAllJackssUpgrade;
    public GameObject[] Btn_UnlockAllLarasUpgrade;
    public GameObject[] Btn_UnlockAllUpgrades;

    /// <summary>
    /// Bundle button groups; besides their own checks, all six are also hidden by
    /// Check_UnlockAllUpgrades once every character's upgrade keys pass.
    /// </summary>
    public GameObject[] Btn_Bundle1;
    public GameObject[] Btn_Bundle2;
    public GameObject[] Btn_Bundle3;
    public GameObject[] Btn_Bundle4;
    public GameObject[] Btn_Bundle5;
    public GameObject[] Btn_Bundle6;
    void Awake()
    {
        myScript = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        Check_AllInApps();
    }

    /// <summary>
    /// Every check only ever deactivates, so the order of these calls does not change the outcome:
    /// the buttons left visible are those whose conditions all fail.
    /// </summary>
    public void Check_AllInApps()
    {
        Check_UnlockAllLevels();
        Check_UnlockAllRandysUpgrades();
        Check_UnlockAllJacksUpgrades();
        Check_UnlockAllLarasUpgrades();
        Check_UnlockAllUpgrades();
        Check_Bundle1();
        Check_Bundle2();
        Check_Bundle3();
        Check_Bundle4();
        Check_Bundle5();
        Check_Bundle6();



        // Guarded so a scene without an ads manager instance skips only the achievement call.
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.CheckAch_Unlock();
        }
    }

    public void Check_UnlockAllLevels()
    {
        // GetInt returns 0 for a missing key, so on a fresh save the count is below 30 and the
        // level unlock buttons stay visible.
        if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= 30)
        {
            for (int i = 0; i < Btn_UnlockAllLevels.Length; i++)
            {
                if (Btn_UnlockAllLevels[i] != null)
                {
                    Btn_UnlockAllLevels[i].gameObject.SetActive(false);
                }
            }

        }
    }
    public void Check_UnlockAllRandysUpgrades()
    {
        // All five string keys must equal exactly "11111" and stamina must be at least 5; a
        // missing string key reads as empty and fails, and a single '0' such as "11110" for hair
        // keeps the buttons shown.
        if (PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveM) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeM) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM) == "11111" && PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM) >= 5)
        {
            for (int i = 0; i < Btn_UnlockAllRandysUpgrade.Length; i++)
            {
                if (Btn_UnlockAllRandysUpgrade[i] != null)
                {
                    Btn_UnlockAllRandysUpgrade[i].gameObject.SetActive(false);
                }
            }

        }
        // Called whether or not the branch above matched, so finishing this character can also
        // satisfy the all-characters condition.
        Check_UnlockAllUpgrades();

    }
    public void Check_UnlockAllJacksUpgrades()
    {
        // Same test as for Randy's buttons, applied to the M2 key set.
        if (PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM2) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveM2) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM2) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeM2) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM2) == "11111" && PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2) >= 5)
        {
            for (int i = 0; i < Btn_UnlockAllJackssUpgrade.Length; i++)
            {
                if (Btn_UnlockAllJackssUpgrade[i] != null)
                {
                    Btn_UnlockAllJackssUpgrade[i].gameObject.SetActive(false);
                }
            }

        }
        Check_UnlockAllUpgrades();

    }
    public void Check_UnlockAllLarasUpgrades()
    {
        // Same test on the F key set; the comparisons appear in a different order, which has no
        // effect because all of them must pass.
        if (PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairF) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsF) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeF) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooF) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveF) == "11111" && PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF) >= 5)
        {
            for (int i = 0; i < Btn_UnlockAllLarasUpgrade.Length; i++)
            {
                if (Btn_UnlockAllLarasUpgrade[i] != null)
                {
                    Btn_UnlockAllLarasUpgrade[i].gameObject.SetActive(false);
                }
            }

        }
        Check_UnlockAllUpgrades();

    }
    /// <summary>
    /// Passes only when all eighteen conditions across the M, F and M2 key sets hold: fifteen
    /// strings equal to "11111" and three stamina values of at least 5. On success it hides the
    /// three per-character groups and all six bundle groups.
    /// </summary>
    public void Check_UnlockAllUpgrades()
    {
        if (PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveM) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeM) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM) == "11111" && PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM) >= 5 && PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairF) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveF) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsF) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeF) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooF) == "11111" && PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF) >= 5 && PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairM2) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveM2) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM2) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeM2) == "11111" && PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM2) == "11111" && PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaM2) >= 5)
        {
            for (int i = 0; i < Btn_UnlockAllRandysUpgrade.Length; i++)
            {
                if (Btn_UnlockAllRandysUpgrade[i] != null)
                {
                    Btn_UnlockAllRandysUpgrade[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < Btn_UnlockAllLarasUpgrade.Length; i++)
            {
                if (Btn_UnlockAllLarasUpgrade[i] != null)
                {
                    Btn_UnlockAllLarasUpgrade[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < Btn_UnlockAllJackssUpgrade.Length; i++)
            {
                if (Btn_UnlockAllJackssUpgrade[i] != null)
                {
                    Btn_UnlockAllJackssUpgrade[i].gameObject.SetActive(false);
                }
            }
            // Bundles are hidden here too because every character position that a bundle check
            // tests is then '1', so each bundle condition would pass anyway.
            for (int i = 0; i < Btn_Bundle1.Length; i++)
            {
                if (Btn_Bundle1[i] != null)
                {
                    Btn_Bundle1[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < Btn_Bundle2.Length; i++)
            {
                if (Btn_Bundle2[i] != null)
                {
                    Btn_Bundle2[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < Btn_Bundle3.Length; i++)
            {
                if (Btn_Bundle3[i] != null)
                {
                    Btn_Bundle3[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < Btn_Bundle4.Length; i++)
            {
                if (Btn_Bundle4[i] != null)
                {
                    Btn_Bundle4[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < Btn_Bundle5.Length; i++)
            {
                if (Btn_Bundle5[i] != null)
                {
                    Btn_Bundle5[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < Btn_Bundle6.Length; i++)
            {
                if (Btn_Bundle6[i] != null)
                {
                    Btn_Bundle6[i].gameObject.SetActive(false);
                }
            }


        }

    }

    /// <summary>
    /// The saved string is split into characters and only index 1 is tested, e.g. "01000" passes
    /// and "10111" does not; the string needs at least two characters for that index to exist.
    /// </summary>
    public void Check_Bundle1()
    {
        char[] check = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM).ToCharArray();
        if (check[1] == '1')
        {
            for (int i = 0; i < Btn_Bundle1.Length; i++)
            {
                if (Btn_Bundle1[i] != null)
                {
                    Btn_Bundle1[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Both F strings are tested at index 2, so "00100" for each passes; each needs at least three
    /// characters.
    /// </summary>
    public void Check_Bundle2()
    {
        char[] check = PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairF).ToCharArray();
        char[] check2 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveF).ToCharArray();
        if (check[2] == '1' && check2[2] == '1')
        {
            for (int i = 0; i < Btn_Bundle2.Length; i++)
            {
                if (Btn_Bundle2[i] != null)
                {
                    Btn_Bundle2[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// The indices differ per key: shoe at 4 and jackets at 3, e.g. shoe "00001" with jackets
    /// "00010" passes.
    /// </summary>
    public void Check_Bundle3()
    {
        char[] check = PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeM).ToCharArray();
        char[] check2 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM).ToCharArray();
        if (check[4] == '1' && check2[3] == '1')
        {
            for (int i = 0; i < Btn_Bundle3.Length; i++)
            {
                if (Btn_Bundle3[i] != null)
                {
                    Btn_Bundle3[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Tattoo at index 2 and glove at index 3 must both be '1'.
    /// </summary>
    public void Check_Bundle4()
    {
        char[] check = PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooF).ToCharArray();
        char[] check2 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveF).ToCharArray();
        if (check[2] == '1' && check2[3] == '1')
        {
            for (int i = 0; i < Btn_Bundle4.Length; i++)
            {
                if (Btn_Bundle4[i] != null)
                {
                    Btn_Bundle4[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Three keys must all match: tattoo at index 3, glove at 4 and jackets at 4. Bundle1, Bundle3
    /// and Bundle5 all read the same jackets string, at indices 1, 3 and 4.
    /// </summary>
    public void Check_Bundle5()
    {
        char[] check = PlayerPrefs.GetString(MyGamePrefs.Upgrade_TattooM).ToCharArray();
        char[] check2 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_GloveM).ToCharArray();
        char[] check3 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsM).ToCharArray();
        if (check[3] == '1' && check2[4] == '1'  && check3[4] == '1')
        {
            for (int i = 0; i < Btn_Bundle5.Length; i++)
            {
                if (Btn_Bundle5[i] != null)
                {
                    Btn_Bundle5[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Index 4 of all three F strings must be '1', e.g. "11111" for each passes, while a final '0'
    /// in any one of them fails.
    /// </summary>
    public void Check_Bundle6()
    {
        char[] check = PlayerPrefs.GetString(MyGamePrefs.Upgrade_JacketsF).ToCharArray();
        char[] check2 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeF).ToCharArray();
        char[] check3 = PlayerPrefs.GetString(MyGamePrefs.Upgrade_HairF).ToCharArray();
        if (check[4] == '1' && check2[4] == '1' && check3[4] == '1')
        {
            for (int i = 0; i < Btn_Bundle6.Length; i++)
            {
                if (Btn_Bundle6[i] != null)
                {
                    Btn_Bundle6[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
