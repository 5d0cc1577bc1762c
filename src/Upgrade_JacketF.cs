using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lara's jacket upgrade screen, as far as reward videos go: they unlock the browsed item,
/// Count_IJacket (1-based).
/// </summary>
public class Upgrade_JacketF : MonoBehaviour
{
    public static Upgrade_JacketF myScript;

    /// <summary>
    /// The saved string keeps one digit per item giving how many reward videos are still needed.
    /// </summary>
    public static string VideoCount_JacketMPrefF = "VideoCount_JacketMPrefFA";

    public Text Text_JacketVideo;
    public int Count_IJacket = 1;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        if (RS_SetPrefsHash.myScript != null)
        {
            RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_JacketMPrefF, UpgradeManager.myScript.UnlockVideoCount_JacketF);
        }
    }

    public void VidoeSucceseCheck_JacketM()
    {
        UpgradeManager.myScript.VideoWatched(VideoCount_JacketMPrefF, MyGamePrefs.Upgrade_JacketsF, MyGamePrefs.Upgrade_JacketsF_Sel, Count_IJacket, Text_JacketVideo);
    }
}
