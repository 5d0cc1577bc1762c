using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Jack's gloves upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_IGlove (1-based).
/// </summary>
public class Upgrade_GlovesM2 : MonoBehaviour
{
    public static Upgrade_GlovesM2 myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_GlovesM2Pref = "VideoCount_GlovesM2PrefA";

    public Text Text_GloveVideo;
    public int Count_IGlove = 1;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        if (RS_SetPrefsHash.myScript != null)
        {
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_GlovesM2Pref, UpgradeManager.myScript.UnlockVideoCount_GlovesM2);
        }
    }

    public void VidoeSucceseCheck_GloveM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_GlovesM2Pref, MyGamePrefs.Upgrade_GloveM2, MyGamePrefs.Upgrade_GloveM2_Sel, Count_IGlove, Text_GloveVideo);
    }
}
