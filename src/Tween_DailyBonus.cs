/*
 * Shows the daily bonus buttons with a staggered scale-up over a backdrop, then hides them again
 * and turns the backdrop off once they have shrunk.
 */
using UnityEngine;

public class Tween_DailyBonus : MonoBehaviour
{
    public static Tween_DailyBonus myScript;

    public GameObject BlackAlpha;
    public GameObject[] Btns;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        BlackAlpha.gameObject.SetActive(true);
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10d, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Tween_Out()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
        // The buttons take 0.1 s, and the first nine have no delay, so switching the backdrop off
        // after 0.2 s lets them finish shrinking first.
        UtilityRS.myScript.SetActiveWithDelay(BlackAlpha, false, 0.2f);
    }
}
