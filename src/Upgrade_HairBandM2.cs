using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Jack's hair-band upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_IHair (1-based).
/// </summary>
public class Upgrade_HairBandM2 : MonoBehaviour
{
    public static Upgrade_HairBandM2 myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_HairM2Pref = "VideoCount_HairM2PrefA";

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
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_HairM2Pref, UpgradeManager.myScript.UnlockVideoCount_HairM2);
        }
    }

    public void VidoeSucceseCheck_HairM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_HairM2Pref, MyGamePrefs.Upgrade_HairM2, MyGamePrefs.Upgrade_HairM2_Sel, Count_IHair, Text_HairVideo);
    }
}
