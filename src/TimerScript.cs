using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's time down during play and fails the level when it runs out.
/// </summary>
public class TimerScript : MonoBehaviour
{
    public static TimerScript myScript;

    public bool TimerCanRun;
    public Text Text_Timer;

    float mf_Elapsed;

    void Awake()
    {
        myScript = this;
    }

    void Update()
    {
        if (!TimerCanRun || GameManager.myScript.m_GameState != GameManager.e_GameState.GamePlay)
        {
            return;
        }
        mf_Elapsed += Time.deltaTime;
        float left = Level_Manager.myScript.mg_Levels[Level_Manager.myScript.mi_CurrentLevel].GetComponent<Level_Info>().mf_LevelTime - mf_Elapsed;
        if (left <= 0)
        {
            left = 0;
            // Stopping here shows the fail panel only once.
            TimerCanRun = false;
            Tween_LF.myScript.Tween_In();
        }
        Text_Timer.text = string.Empty + (int)Math.Ceiling(left);
    }
}
