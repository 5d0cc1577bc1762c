using UnityEngine;

/// <summary>
/// Jack's upgrade panel, opened from the level select ("Level") or a game
/// mode ("Other").
/// </summary>
public class Tween_UpgradeM2 : MonoBehaviour
{
    public static Tween_UpgradeM2 myScript;
    public GameObject[] Btns;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In(string from)
    {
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
