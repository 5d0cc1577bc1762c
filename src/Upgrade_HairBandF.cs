using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lara's hair-style upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_IHair (1-based).
/// </summary>
public class Upgrade_HairBandF : MonoBehaviour
{
    public static Upgrade_HairBandF myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_HairMPrefF = "VideoCount_HairMPrefFA";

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
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_HairMPrefF, UpgradeManager.myScript.UnlockVideoCount_HairF);
        }
    }

    public void VidoeSucceseCheck_HairM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_HairMPrefF, MyGamePrefs.Upgrade_HairF, MyGamePrefs.Upgrade_HairF_Sel, Count_IHair, Text_HairVideo);
    }
}
