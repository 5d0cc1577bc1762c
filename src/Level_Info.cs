/*
 * Holds per-level settings and starts the level's AI: StartLevel spawns AI through
 * AIChar_Generator, either one at a time or as a waiting group followed by AfterAIDeath_Formation,
 * then sets mi_BossIndex from the selected level.
 */
using UnityEngine;

public class Level_Info : MonoBehaviour
{
    public static Level_Info myScript;
    public enum e_LevelType
    {
        One_By_One,
        At_A_Time
    }
    public e_LevelType m_LevelType = e_LevelType.One_By_One;

    //Boss
    public bool mb_BossLevel;
    /// <summary>
    /// Hidden in the inspector because Check_BossChar sets it: 0 for level 10, 1 for 20 and 2 for
    /// 30; any other level keeps its current value, 0 by default.
    /// </summary>
    [HideInInspector]
    public int mi_BossIndex = 0;


    //total characters
    public int mi_TotalAIChar = 0;

    public float mf_LevelTime = 0;

    [Header("AI_Power of this Level")]
    public int mi_AIPower = 0;


    void Awake()
    {
        myScript = this;
    }
    public void StartLevel()
    {
        if (m_LevelType == e_LevelType.One_By_One)
        {
            AIChar_Generator.myScript.Instantiate_AIChar();
        }
        else if (m_LevelType == e_LevelType.At_A_Time)
        {
            AIChar_Generator.myScript.InstantiateWaiting_AIChar();
            AIChar_Generator.myScript.AfterAIDeath_Formation();
        }

        Check_BossChar();
    }
    void Check_BossChar()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 10)
        {
            mi_BossIndex = 0;
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 20)
        {
            mi_BossIndex = 1;
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) == 30)
        {
            mi_BossIndex = 2;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
