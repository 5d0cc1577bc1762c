/*
 * Shows only the level object for the selected level and updates the kill counter text. Start and
 * Enable_Level turn the saved Selected_Level, which counts from 1, into a zero-based index into
 * mg_Levels.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour
{
    public static Level_Manager myScript;

    public bool Is_Test;

    public GameObject[] mg_Levels;
    public int mi_CurrentLevel;

    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        mi_CurrentLevel = PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1;
    }
    public void Enable_Level()
    {

        for (int i = 0; i < mg_Levels.Length; i++)
        {
            mg_Levels[i].SetActive(false);
        }
        // In test mode the index set by Start is lowered by one more before use, so
        // mi_CurrentLevel 3 shows mg_Levels[2].
        if (Is_Test == true)
        {
          
            mg_Levels[mi_CurrentLevel-1].SetActive(true);


        }
        else
        {

            mi_CurrentLevel = PlayerPrefs.GetInt(MyGamePrefs.Selected_Level) - 1;

            for (int i = 0; i < mg_Levels.Length; i++)
            {
                mg_Levels[i].SetActive(false);
            }

            mg_Levels[mi_CurrentLevel].SetActive(true);
        }
    }
    public void UpdateKillCount()
    {
        if (GameManager.myScript != null)
        {
            if (GameManager.myScript.GameMode == GameManager.GameModes.Story || GameManager.myScript.GameMode== GameManager.GameModes.Tutorial)
            {

                // Story and Tutorial modes show kills against the current level's total, e.g.
                // "4/10"; other modes show the kill count alone.
                GameManager.myScript.Text_EnemyCount.text = string.Empty + GameManager.myScript.iKilledCount + "/" + mg_Levels[mi_CurrentLevel].GetComponent<Level_Info>().mi_TotalAIChar + "";

            }
            else
            {

                GameManager.myScript.Text_EnemyCount.text = string.Empty + GameManager.myScript.iKilledCount + "";

            }
        }
       

    }
  
}
