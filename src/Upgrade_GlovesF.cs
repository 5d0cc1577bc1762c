using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lara's gloves upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_IGlove (1-based).
/// </summary>
public class Upgrade_GlovesF : MonoBehaviour
{
    public static Upgrade_GlovesF myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_GlovesMPrefF = "VideoCount_GlovesMPrefFA";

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
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_GlovesMPrefF, UpgradeManager.myScript.UnlockVideoCount_GlovesF);
        }
    }

    public void VidoeSucceseCheck_GloveM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_GlovesMPrefF, MyGamePrefs.Upgrade_GloveF, MyGamePrefs.Upgrade_GloveF_Sel, Count_IGlove, Text_GloveVideo);
    }
}
