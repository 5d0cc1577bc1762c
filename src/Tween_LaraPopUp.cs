/*
 * Pops up a panel over a backdrop that fades in over half a second, scaling its buttons up in turn
 * and playing a button sound. Tween_Out only switches the backdrop off.
 */
using UnityEngine;

public class Tween_LaraPopUp : MonoBehaviour
{
    public static Tween_LaraPopUp myScript;
    public GameObject BlackAlpha;
    public GameObject[] Btns;

    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.5f, 0f, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10d, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }

    }
    public void Tween_Out()
    {
        // Btns are not scaled back down here.
        BlackAlpha.gameObject.SetActive(false);
    }
}
