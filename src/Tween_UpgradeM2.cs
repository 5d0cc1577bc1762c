using UnityEngine;

/// <summary>
/// Jack's upgrade panel. From keeps what opened it: "Level" (the level
/// select) or "Other" (a game mode).
/// </summary>
public class Tween_UpgradeM2 : MonoBehaviour
{
    public static Tween_UpgradeM2 myScript;
    public GameObject[] Btns;
    public string From;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In(string from)
    {
        From = from;
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 50d, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    public void Tween_Out()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 0.1) / 50d, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
