/*
 * Drives the level-select screen: it builds tiles, refreshes them, pages the level strip and
 * routes a chosen level to one of three upgrade screens. CreatLevels instantiates TotalLevels
 * tiles under LevelSet and numbers them from 1, while Check_Locks calls SetDetails on each entry
 * of LevelsObjs. Next and Prev keep LevelSetCount between 1 and 7, and Check_LevelSet slides the
 * strip with iTween and dims whichever arrow is at its limit. BtnAct_Level finds the saved
 * selected level in the MyGamePrefs level lists and activates one of UpgradeManager's three
 * Players.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelManager : MonoBehaviour
{
    public static LevelSelManager myScript;
    public int TotalLevels;
    public GameObject LevelSet;
    public GameObject LevelObj;
    public GameObject Btn_NextLS, Btn_PrevLS;
    public Sprite LevelLock;
    public Sprite[] LevelIconSprites;
    public Sprite[] LevelSprites;
    /// <summary>
    /// Tiles refreshed by Check_Locks; CreatLevels does not add the tiles it spawns to this array.
    /// </summary>
    public GameObject[] LevelsObjs;
    public int LevelSetCount;
    void Awake()
    {
        myScript = this;
    }
    public void CreatLevels()
    {
        for (int i = 0; i < TotalLevels; i++)
        {
           
            // LevelNo is set right after Instantiate, before the tile's SetDetails runs, because
            // OnEnable only schedules that call through Invoke. Position and scale are then reset
            // so each tile starts at the parent's origin at unit scale.
            GameObject Go_Lvl = Instantiate(LevelObj,LevelSet.transform);
            Go_Lvl.GetComponent<LevelDetails>().LevelNo = i+1;
            Go_Lvl.transform.localPosition = Vector3.zero;
            Go_Lvl.transform.localScale = Vector3.one;
            Go_Lvl.transform.name = "Level " +  (i+1);
           
        }
  
    }
    public void Check_Locks()
    {

        for(int i =0;i< LevelsObjs.Length;i++)
        {
        
            myScript.LevelsObjs[i].gameObject.GetComponent<LevelDetails>().SetDetails();
 
        }
      

    }
    public void BtnAct_Next()
    {
        if(LevelSetCount < 7)
        {
            LevelSetCount++;
            Check_LevelSet();

        }
       
    }
    public void BtnAct_Prev()
    {
        if(LevelSetCount > 1)
        {
            LevelSetCount--;
            Check_LevelSet();

        }
    }
    public void Check_LevelSet()
    {
        float XPos;
        // The strip shifts left by 1025 units per page, e.g. LevelSetCount 3 gives -(1025 * 2) =
        // -2050; page 1 gives 0, the same value the formula would give.
        if(LevelSetCount!= 1)
        {
            XPos = -(1025 * (LevelSetCount - 1));
        }
        else
        {
            XPos = 0;
        }
        iTween.MoveTo(LevelSet.gameObject, iTween.Hash("x", XPos, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        // An arrow at its limit fades to half alpha and otherwise to full; each else-if condition
        // is the exact complement of the if before it.
        if (LevelSetCount >= 7)
        {


            AlphaScript.AlphFade(Btn_NextLS, 0.5f, 0, 0, iTween.EaseType.linear, true);
        }

        else if (LevelSetCount < 7)
        {

            AlphaScript.AlphFade(Btn_NextLS, 1, 0, 0, iTween.EaseType.linear, true);
        }

        if (LevelSetCount <= 1)
        {

            AlphaScript.AlphFade(Btn_PrevLS, 0.5f, 0, 0, iTween.EaseType.linear, true);
        }

        else if (LevelSetCount > 1)
        {

            AlphaScript.AlphFade(Btn_PrevLS, 1, 0, 0, iTween.EaseType.linear, true);
        }

    }
    public void BtnAct_Level()
    {
        Tween_SelectLevel.myScript.Tween_Out();

        // The lists are tried in the order F, M2, M1, so a level found in several lists goes to
        // the first match, and a level in none of them only closes the selection tween.
        if (MyGamePrefs.LaraLevels.Contains( PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
        {
            Tween_UpgradeF.myScript.Tween_In("Level");
            UpgradeManager.myScript.Players[1].gameObject.SetActive(true);
            UpgradeManager.myScript.Players[0].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[2].gameObject.SetActive(false);

        }
        else if (MyGamePrefs.Male2Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
        {
            Tween_UpgradeM2.myScript.Tween_In("Level");
            UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[0].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[2].gameObject.SetActive(true);


        }

        else if (MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
        {
            Tween_UpgradeM.myScript.Tween_In("Level");
            UpgradeManager.myScript.Players[0].gameObject.SetActive(true);
            UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[2].gameObject.SetActive(false);


        }
    }
    /// <summary>
    /// Both extra modes open the M upgrade screen with the "Other" argument and show Players[0].
    /// </summary>
    public void BtnAct_SurvivalMode()
    {
        Tween_UpgradeM.myScript.Tween_In("Other");
        UpgradeManager.myScript.Players[0].gameObject.SetActive(true);
        UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
        UpgradeManager.myScript.Players[2].gameObject.SetActive(false);
    }
    public void BtnAct_TimerAttackMode()
    {
        Tween_UpgradeM.myScript.Tween_In("Other");
        UpgradeManager.myScript.Players[0].gameObject.SetActive(true);
        UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
        UpgradeManager.myScript.Players[2].gameObject.SetActive(false);
    }
}
