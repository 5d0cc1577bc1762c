using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Randy's hair-band upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_IHair (1-based).
/// </summary>
public class Upgrade_HairBandM : MonoBehaviour
{
    public static Upgrade_HairBandM myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_HairMPref = "VideoCount_HairMPrefA";

    public Text Text_HairVideo;
    public int Count_IHair = 1;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        if (RS_SetPrefsHash.myScript != null)
        {
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_HairMPref, UpgradeManager.myScript.UnlockVideoCount_HairM);
        }
    }

    public void VidoeSucceseCheck_HairM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_HairMPref, MyGamePrefs.Upgrade_HairM, MyGamePrefs.Upgrade_HairM_Sel, Count_IHair, Text_HairVideo);
    }
}
