/*
 * Tween_In fades BlackAlpha to 0.95 and scales each button up in turn, then plays the click;
 * Tween_Out shrinks the buttons together and fades the backdrop out.
 */
using UnityEngine;

/// <summary>
/// Pop-up suggesting a stamina upgrade after repeated fails; Tween_LF invokes Tween_In by name.
/// </summary>
public class Tween_UpgradeReminder : MonoBehaviour
{
    public static Tween_UpgradeReminder myScript;
    public GameObject BlackAlpha;
    public GameObject[] Btns;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0f, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; ++i)
        {
            // Button i waits (i + 0.1) / 10 seconds, so 0.01 s, 0.11 s, 0.21 s for the first
            // three.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10d, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }
    }

    public void Tween_Out()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        AlphaScript.AlphFade(BlackAlpha, 0f, 0.25f, 0f, iTween.EaseType.linear, false);
        // Deactivation waits out the 0.25 s fade, so the backdrop disappears only after it has
        // faded.
        UtilityRS.myScript.SetActiveWithDelay(BlackAlpha, false, 0.25f);
    }
}
