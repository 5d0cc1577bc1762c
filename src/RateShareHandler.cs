using UnityEngine;

/// <summary>
/// The game's own rate and share pop-ups, used when MyAdsManager's PopUpType is Design. Their
/// buttons are wired in the scene to BtnAct_AdsRelated.Call_RateGame / Call_FbShare and to
/// Tween_Out.
/// </summary>
public class RateShareHandler : MonoBehaviour
{
    public static RateShareHandler myScript;
    public GameObject BlackAlpha;
    public GameObject RatePopUp;
    public GameObject SharePopUp;

    void Awake()
    {
        myScript = this;
    }

    public void Rate_In()
    {
        PopUp_In(RatePopUp);
    }

    public void Share_In()
    {
        PopUp_In(SharePopUp);
    }

    void PopUp_In(GameObject popUp)
    {
        AlphaScript.AlphFade(BlackAlpha, 0.95f, 0.25f, 0f, iTween.EaseType.linear, true);
        iTween.ScaleTo(popUp, iTween.Hash("x", 1, "y", 1, "time", 0.2f, "delay", 0.1f, "easeType", iTween.EaseType.linear, "islocal", true));

        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.PlaySound(SoundsManager.Sounds.BtnAct, false);
        }
    }

    /// <summary>
    /// Closes whichever pop-up is open.
    /// </summary>
    public void Tween_Out()
    {
        iTween.ScaleTo(RatePopUp, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        iTween.ScaleTo(SharePopUp, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
        AlphaScript.AlphFade(BlackAlpha, 0f, 0.25f, 0f, iTween.EaseType.linear, false);
        UtilityRS.myScript.SetActiveWithDelay(BlackAlpha, false, 0.25f);
    }
}
