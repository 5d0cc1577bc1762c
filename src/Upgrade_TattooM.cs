using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Randy's tattoo upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_ITattoo (1-based).
/// </summary>
public class Upgrade_TattooM : MonoBehaviour
{
    public static Upgrade_TattooM myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_TattooMPref = "VideoCount_TattooMPrefA";

    public Text Text_TattooVideo;
    public int Count_ITattoo = 1;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        if (RS_SetPrefsHash.myScript != null)
        {
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_TattooMPref, UpgradeManager.myScript.UnlockVideoCount_TattooM);
        }
    }

    public void VidoeSucceseCheck_TattoM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_TattooMPref, MyGamePrefs.Upgrade_TattooM, MyGamePrefs.Upgrade_TattooM_Sel, Count_ITattoo, Text_TattooVideo);
    }
}
