/*
 * Brings up the in-game buttons over a backdrop. While the tutorial has not been finished, it
 * swaps the pause button for a skip button.
 */
using UnityEngine;

public class Tween_PlayArea : MonoBehaviour
{
    public static Tween_PlayArea myScript;
    public GameObject[] Btns;
    public GameObject BlackAlpha;

    public GameObject BtnPause;
    public GameObject BtnSkip;


    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        // Same HasKey test as TutorialManager.Start. Once the key exists this block is skipped,
        // and BtnPause and BtnSkip keep whatever active state they already have.
        if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            BtnPause.gameObject.SetActive(false);
            BtnSkip.gameObject.SetActive(true);
        }

        AlphaScript.AlphFade(BlackAlpha, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10d, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Tween_Out()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0f, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; ++i)
        {
            // The integer delay (i + 1) / 10 is 0 for the first nine buttons and 1 s for the
            // tenth.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
}
