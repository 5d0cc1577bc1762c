/*
 * Scales the mode buttons in with a 0.02 s stagger, moves the menu's fighter models aside and
 * plays a button sound. Tween_Out shrinks the buttons with the same stagger.
 */
using UnityEngine;

public class Tween_Mode : MonoBehaviour
{

    public static Tween_Mode myScript;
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

        // Needs Tween_Menu.myScript to be set; unlike the sound call below, it is not
        // null-checked.
        Tween_Menu.myScript.Char_Out();

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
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
