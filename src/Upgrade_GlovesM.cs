using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Randy's gloves upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_IGlove (1-based).
/// </summary>
public class Upgrade_GlovesM : MonoBehaviour
{
    public static Upgrade_GlovesM myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_GlovesMPref = "VideoCount_GlovesMPrefA";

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
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_GlovesMPref, UpgradeManager.myScript.UnlockVideoCount_GlovesM);
        }
    }

    public void VidoeSucceseCheck_GloveM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_GlovesMPref, MyGamePrefs.Upgrade_GloveM, MyGamePrefs.Upgrade_GloveM_Sel, Count_IGlove, Text_GloveVideo);
    }
}
