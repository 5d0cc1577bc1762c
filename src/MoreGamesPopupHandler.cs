using UnityEngine;

/// <summary>
/// The menu's button for the promoted game: shown while AdsManager has a game to promote, it opens that
/// game's store page and marks that the player went to install it.
/// </summary>
public class MoreGamesPopupHandler : MonoBehaviour
{
    static MoreGamesPopupHandler _instance;
    public static MoreGamesPopupHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MoreGamesPopupHandler>();
            }
            return _instance;
        }
    }

    public static bool isInstallingMoreGames;

    public GameObject MoreGameButton;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        MoreGameButton.SetActive(AdsManager.Instance != null && !string.IsNullOrEmpty(AdsManager.Instance.currentPackageMoreGame));
    }

    public void BtnAct_MoreGame()
    {
        Application.OpenURL("market://details?id=" + AdsManager.Instance.currentPackageMoreGame);
        isInstallingMoreGames = true;
    }
}
