using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the fight scene: game state and mode, kill and coin texts, the level start, the resume after
/// a life, the doubled reward and the way back to the menu.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager myScript;

    public enum e_GameState
    {
        Counting,
        GamePlay,
        Life,
        LevelFail
    }
    public e_GameState m_GameState = e_GameState.Counting;

    /// <summary>Story, Survival and TimerAttack follow the stored SelectedGameMode 0..2.</summary>
    public enum GameModes
    {
        Story,
        Survival,
        TimerAttack,
        Tutorial
    }
    public GameModes GameMode;

    public Text Text_EnemyCount;
    public Text Text_TotalCoins;
    public int iKilledCount;
    public int iRewardCoins;
    public GameObject CountObj;

    void Awake()
    {
        myScript = this;
        // Set here so Level_Manager.UpdateKillCount already sees it from Start.
        GameMode = PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut) ? (GameModes)PlayerPrefs.GetInt(MyGamePrefs.SelectedGameMode) : GameModes.Tutorial;
    }

    void Start()
    {
        Level_Manager.myScript.Enable_Level();
        Level_Manager.myScript.mg_Levels[Level_Manager.myScript.mi_CurrentLevel].GetComponent<Level_Info>().StartLevel();
        Level_Manager.myScript.UpdateKillCount();
        SetCoinsText();
        Tween_PlayArea.myScript.Tween_In();

        if (AdCalls.myScript != null)
        {
            AdCalls.myScript.Invoke("Call_AtInGame", 0f);
        }
    }

    public void SetCoinsText()
    {
        Text_TotalCoins.text = string.Empty + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
    }

    /// <summary>Undoes Tween_GameResumeLife.Tween_In: the panel goes and the fight and swipes go on.</summary>
    public void ResumeGame_Life()
    {
        Tween_GameResumeLife.myScript.Tween_Out();
        m_GameState = e_GameState.GamePlay;
        Swipe_Controller.myScript.Is_Swipe = true;
        AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().StartFight = true;
    }

    public void DoubleRewardSucces()
    {
        MyAdsManager.myScript.Add_Coins(iRewardCoins);
    }

    /// <summary>
    /// The level-complete, level-fail and upgrade-reminder panels' button: the menu opens on the
    /// panel that _from names (MenuManager.Start).
    /// </summary>
    public void BtnAct_Menu(string _from)
    {
        MyGamePrefs.CameFrom = _from;
        SceneManager.LoadScene("Menu");
    }
}
