/*
 * Shows the LC screen: two backdrops fade in, the buttons scale up in turn, and the LC sound
 * replaces whatever was playing. One second later, ShowChatacter hides the play-area player, sets
 * the camera's far clip plane to 15, slides Obj3d into place and shows one of three fighter models
 * chosen by the selected level. Tween_Out fades only the first backdrop and shrinks the buttons.
 */
using UnityEngine;
using System.Linq;

public class Tween_LC : MonoBehaviour
{

    public static Tween_LC myScript;
    public GameObject[] Btns;
    public GameObject BlackAlpha, BlackAlpha2;
    public GameObject Obj3d;
    public GameObject[] Players;


    void Awake()
    {
        myScript = this;
    }


    public void Tween_In()
    {
        AlphaScript.AlphFade(BlackAlpha, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(BlackAlpha2, 1f, 0.2f, 0f, iTween.EaseType.linear, true);
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", (i + 0.1) / 10d, "easeType", iTween.EaseType.linear, "islocal", true));
        }

        // Invoke looks the method up by its name string, so this string must match the method name
        // below exactly.
        Invoke("ShowChatacter", 1f);

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.LC, false);
        }
    }
    public void Tween_Out()
    {
        // BlackAlpha2 is not faded out here.
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.2f, 0f, iTween.EaseType.linear, false);
        for (int i = 0; i < Btns.Length; ++i)
        {
            iTween.ScaleTo(Btns[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", (i + 1) / 10, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    public void ShowChatacter()
    {
        PlayArea_Controller.myScript.MyPlayer.gameObject.SetActive(false);

        // A far clip plane of 15 stops the camera rendering anything further than 15 units away.
        CameraSlideFollow.myScript.MyCamera.GetComponent<Camera>().farClipPlane = 15;

        iTween.MoveTo(Obj3d.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

        // Players needs at least three entries. Lara levels are tested first, so a level in both
        // lists shows index 1, and a level in neither list shows index 2. This goes by
        // Selected_Level, whereas Tween_Menu.Char_In goes by Unlckd_Levels.
        if (MyGamePrefs.LaraLevels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
        {
            Players[0].gameObject.SetActive(false);
            Players[1].gameObject.SetActive(true);
            Players[2].gameObject.SetActive(false);
        }
        else
        {
            if (MyGamePrefs.Male1Levels.Contains(PlayerPrefs.GetInt(MyGamePrefs.Selected_Level)))
            {
                Players[0].gameObject.SetActive(true);
                Players[1].gameObject.SetActive(false);
                Players[2].gameObject.SetActive(false);
            }
            else
            {
                Players[1].gameObject.SetActive(false);
                Players[0].gameObject.SetActive(false);
                Players[2].gameObject.SetActive(true);
            }
        }

    }

}
