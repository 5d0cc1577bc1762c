using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lara's jeans (tattoo slot) upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_ITattoo (1-based).
/// </summary>
public class Upgrade_TattooF : MonoBehaviour
{
    public static Upgrade_TattooF myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_TattooMPrefF = "VideoCount_TattooMPrefFA";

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
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_TattooMPrefF, UpgradeManager.myScript.UnlockVideoCount_TattooF);
        }
    }

    public void VidoeSucceseCheck_TattoM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_TattooMPrefF, MyGamePrefs.Upgrade_TattooF, MyGamePrefs.Upgrade_TattooF_Sel, Count_ITattoo, Text_TattooVideo);
    }
}
