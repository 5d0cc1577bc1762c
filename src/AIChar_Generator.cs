using UnityEngine;

/// <summary>
/// Spawns the enemies: one at the fight position, a waiting formation for InstatiateAI, or the
/// level's boss, and keeps the one currently fighting in mg_CurrentAIChar.
/// </summary>
public class AIChar_Generator : MonoBehaviour
{
    public static AIChar_Generator myScript;

    public GameObject[] mg_AIChars;
    public GameObject[] mg_BossChars;
    public GameObject AI_FightPosR;
    public GameObject mg_CurrentAIChar;

    void Awake()
    {
        myScript = this;
    }

    public void Instantiate_AIChar()
    {
        mg_CurrentAIChar = Spawn(mg_AIChars[Random.Range(0, mg_AIChars.Length)], AI_FightPosR);
    }

    /// <summary>Spawns MaxAIinLevel enemies in all, alternately at L_AI (first) and R_AI.</summary>
    public void InstantiateWaiting_AIChar()
    {
        InstatiateAI ai = InstatiateAI.Instance;
        for (int i = 0; i < ai.MaxAIinLevel; i++)
        {
            GameObject go = Spawn(mg_AIChars[Random.Range(0, mg_AIChars.Length)], i % 2 == 0 ? ai.L_AI : ai.R_AI);
            (i % 2 == 0 ? ai.LEFTAI : ai.RIGHTAI).Add(go);
        }
    }

    /// <summary>Fills the free slots, sends one waiter in and makes it current.</summary>
    public void AfterAIDeath_Formation()
    {
        InstatiateAI.Instance.GoToWaitPos();
        InstatiateAI.Instance.Attack();
        mg_CurrentAIChar = InstatiateAI.Instance.AttackingAI[InstatiateAI.Instance.AttackingAI.Count - 1];
    }

    public void BossGenerate()
    {
        int index = Level_Manager.myScript.mg_Levels[Level_Manager.myScript.mi_CurrentLevel].GetComponent<Level_Info>().mi_BossIndex;
        mg_CurrentAIChar = Spawn(mg_BossChars[index], AI_FightPosR);
    }

    GameObject Spawn(GameObject prefab, GameObject at)
    {
        GameObject go = Instantiate(prefab);
        go.transform.position = at.transform.position;
        return go;
    }
}
