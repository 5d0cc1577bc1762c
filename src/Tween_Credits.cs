/*
 * Scales the credits buttons up one after another, and back down, with iTween.
 */
using UnityEngine;

public class Tween_Credits : MonoBehaviour
{
    public static Tween_Credits myScript;
    public GameObject[] Btns;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            // Delay is (i + 0.1) / 10 in double math, giving 0.01, 0.11, 0.21 and so on, 0.1 s
            // apart.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10d, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Tween_Out()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            // (i + 1) / 10 is integer division: indices 0 to 8 get a delay of 0 and index 9 gets 1
            // second.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
