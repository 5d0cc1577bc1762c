/*
 * Animates the main menu in three ways and out again. Tween_In is the slow entry: the backdrop
 * fades over a second, the title drops in along z after 1 s and then moves and scales into place
 * at 2 s, the models slide in at 2 s and the buttons at 2.5 s. Tween_In2 and Tween_DirectMenu
 * reach the same end state straight away and differ only in fade time and button stagger. Char_In
 * picks which of UpgradeManager's three fighter models to show by Unlckd_Levels; Char_Out moves
 * the models aside and is called by Tween_Mode.
 */
using UnityEngine;
using System.Linq;

public class Tween_Menu : MonoBehaviour
{
    public static Tween_Menu myScript;
    public GameObject BlackAlpha;
    public GameObject Ttl;
    public GameObject[] Btns;
    public GameObject[] Players;
    public GameObject Panel_Coins;


    void Awake()
    {
        myScript = this;
    }



    public void Tween_In()
    {
        // Returning to the menu clears the fail counter that Tween_LF uses to time its upgrade
        // reminder.
        MyGamePrefs.LevelFailTimes = 0;
        AlphaScript.AlphFade(BlackAlpha, 0f, 1f, 0f, iTween.EaseType.linear, false);

        // The z move starts at 1 s and ends at 1.25 s, before the x/y move and the scale start at
        // 2 s.
        iTween.MoveTo(Ttl.gameObject, iTween.Hash("z", 0, "time", 0.25f, "delay", 1f, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.MoveTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 2f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 2f, "easeType", iTween.EaseType.linear, "islocal", true));

        // Char_In at 2 s matches the title's move, and the buttons follow half a second later.
        // Both are found by name, so these strings must match the method names.
        Invoke("Char_In", 2f);
        Invoke("Buttons_In", 2.5f);
    }


    public void Tween_In2()
    {
        // With a time of 0 the fade has no duration.
        AlphaScript.AlphFade(BlackAlpha, 0f, 0f, 0f, iTween.EaseType.linear, false);



        iTween.MoveTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));

        for (int i = 0; i < Btns.Length; ++i)
        {
            // (i + 1) / 10 is integer division, so the first nine buttons get no delay and the
            // tenth waits 1 s.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        Char_In();
    }

    public void Tween_DirectMenu()
    {
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.1f, 0f, iTween.EaseType.linear, false);


        iTween.MoveTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));

        for (int i = 0; i < Btns.Length; ++i)
        {
            // Stagger is (i + 0.1) / 50, giving 0.002 s, 0.022 s, 0.042 s and so on, 0.02 s apart.
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1f) / 50f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        Char_In();
    }
    public void Tween_Out()
    {
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 0.1f) / 50f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        // HideGPlusBtn is static but is called only while a MyAdsManager instance exists, the same
        // gate Char_In uses for ShowGPlusBtn.
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.HideGPlusBtn();
        }
    }

    /// <summary>
    /// Run by name from Tween_In, 2.5 s in, with the same 0.02 s stagger as Tween_DirectMenu.
    /// </summary>
    private void Buttons_In()
    {
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", ((i + 0.1f) / 50f), "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    public void Char_In()
    {
        for (int i = 0; i < Players.Length; ++i)
        {
            // Moves every entry of this class's Players to local (-5.63, -5); the show and hide
            // below act on UpgradeManager.myScript.Players instead.
            iTween.MoveTo(Players[i].gameObject, iTween.Hash("x", -5.63f, "y", -5f, "time", 0.25f, "delay", 0f, "easeType", iTween.EaseType.linear, "islocal", true));
        }

 
        // Chosen by Unlckd_Levels, not the selected level. Lara levels show index 1, Male1 levels
        // index 0 and any other level index 2, with the Lara test made first.
        if (MyGamePrefs.LaraLevels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels)))
        {
            UpgradeManager.myScript.Players[0].gameObject.SetActive(false);
            UpgradeManager.myScript.Players[1].gameObject.SetActive(true);
            UpgradeManager.myScript.Players[2].gameObject.SetActive(false);
        }
        else
        {
            if (MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels)))
            {
                UpgradeManager.myScript.Players[0].gameObject.SetActive(true);
                UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
                UpgradeManager.myScript.Players[2].gameObject.SetActive(false);
            }
            else
            {
                UpgradeManager.myScript.Players[0].gameObject.SetActive(false);
                UpgradeManager.myScript.Players[1].gameObject.SetActive(false);
                UpgradeManager.myScript.Players[2].gameObject.SetActive(true);
            }
        }

        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.ShowGPlusBtn();
        }
    }
    public void Char_Out()
    {
        for (int i = 0; i < Players.Length; ++i)
        {
            // Only x is given, so the models move to local x -100 and keep their y and z.
            iTween.MoveTo(Players[i].gameObject, iTween.Hash("x", -100f, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

}
