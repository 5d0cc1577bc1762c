/*
 * Fills one level-select tile with its star count, level label, lock and skip visibility, and
 * sprites. It reads PlayerPrefs strings at index LevelNo - 1 and sprite arrays on LevelSelManager.
 * OnEnable defers SetDetails by 0.01 seconds through Invoke, and BtnAct_Level stores the chosen
 * level and hands off to LevelSelManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetails : MonoBehaviour
{
    public static LevelDetails myScript;
    public int LevelNo;
    public Text Text_LevelNo;
    public GameObject[] Stars;
    public GameObject LevelIcon;
    /// <summary>
    /// Static, so it is shared by every tile; tiles refreshed in turn cycle the count 1, 2, 1, 2
    /// and alternate between LevelSprites[0] and LevelSprites[1].
    /// </summary>
    public static int spriteCount=0;
    public GameObject Btn_Skip;
    public GameObject LockIcon;
    void Awake()
    {
        myScript = this;
    }
    private void OnEnable()
    {
        Invoke("SetDetails", 0.01f);
    }
    public void SetDetails()
    {
        if (LevelNo <= LevelSelManager.myScript.TotalLevels)
        {

            if (spriteCount < 2)
            {
                spriteCount++;
            }
            else
            {
                spriteCount = 1;
            }
            char[] Stars_Unlocked = PlayerPrefs.GetString(MyGamePrefs.LevelStars).ToCharArray();
            // The level's star digit is parsed from its character, e.g. '2' shows stars 0 and 1
            // and hides star 2.
            for (int i = 0; i < 3; i++)
            {
                if (i < int.Parse(Stars_Unlocked[LevelNo - 1].ToString()))
                {
                    Stars[i].gameObject.SetActive(true);

                }
                else
                {
                    Stars[i].gameObject.SetActive(false);

                }
            }
            Text_LevelNo.text = "Level " + LevelNo.ToString();
            if (LevelNo <= PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels))
            {
                if (LockIcon != null)
                    LockIcon.gameObject.SetActive(false);
                if (Btn_Skip != null)
                    Btn_Skip.gameObject.SetActive(false);
                // The skip button appears only on the newest unlocked level other than level 30,
                // once its digit in the fail-count string reaches 2.
                if (LevelNo != 30 && LevelNo == PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels))
                {
                    char[] fails = PlayerPrefs.GetString(MyGamePrefs.Level_FailsCount).ToCharArray();
                    int count = TypeCasting.CharToInt(fails[LevelNo - 1]);
                    if (count >= 2 && Btn_Skip != null)
                    {
                        Btn_Skip.gameObject.SetActive(true);
                    }
                }
            }

            LevelIcon.gameObject.GetComponent<Image>().sprite = LevelSelManager.myScript.LevelIconSprites[LevelNo - 1];
            gameObject.GetComponent<Image>().sprite = LevelSelManager.myScript.LevelSprites[spriteCount - 1];
        }
        
    }
    public void BtnAct_Level()
    {
        if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels)>= LevelNo)
        {
            PlayerPrefs.SetInt(MyGamePrefs.Selected_Level,LevelNo);


            LevelSelManager.myScript.BtnAct_Level();

        }
    }
}
