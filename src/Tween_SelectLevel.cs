using UnityEngine;

/// <summary>
/// Level-select screen; it opens on the page that holds the highest unlocked level.
/// </summary>
public class Tween_SelectLevel : MonoBehaviour
{
    public static Tween_SelectLevel myScript;
    public GameObject[] Btns;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 50d, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        LevelSelManager.myScript.LevelSetCount = GetLevelSet();
        LevelSelManager.myScript.Check_LevelSet();
    }

    public void Tween_Out()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 0.1) / 50d, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    /// <summary>
    /// Five levels a page: levels 1-5 are page 1, 6-10 page 2, and so on.
    /// </summary>
    public int GetLevelSet()
    {
        return (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) - 1) / 5 + 1;
    }
}
