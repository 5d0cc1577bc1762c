using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Jack's tattoo upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_ITattoo (1-based).
/// </summary>
public class Upgrade_TattooM2 : MonoBehaviour
{
    public static Upgrade_TattooM2 myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_TattooM2Pref = "VideoCount_TattooM2PrefA";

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
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_TattooM2Pref, UpgradeManager.myScript.UnlockVideoCount_TattooM2);
        }
    }

    public void VidoeSucceseCheck_TattoM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_TattooM2Pref, MyGamePrefs.Upgrade_TattooM2, MyGamePrefs.Upgrade_TattooM2_Sel, Count_ITattoo, Text_TattooVideo);
    }
}
