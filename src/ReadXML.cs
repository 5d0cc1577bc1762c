/*
 * LoadXMLData, run as a coroutine, fetches the settings, copies each root element into the public
 * fields, then waits for SaveMoreGameDetails to choose the promoted game. A menu ad image that
 * loads hands control to MenuAdHandler; otherwise LoadNextLevel opens the Menu scene after
 * nextSceneLoadingDelay. If the settings can't be fetched, the error is logged and neither
 * happens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Base of AdsManager: reads the ad settings shipped as StreamingAssets/AdsSettings.xml, picks the game to
/// promote, then shows the menu ad or goes on to the menu.
/// </summary>
public class ReadXML : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key of the downloaded package names, separated by '#'.
    /// </summary>
    public static string DOWNLOADED_GAMES = "DownloadedGamesA";

    /// <summary>
    /// Indexed by the InAppSucces id of each purchase.
    /// </summary>
    public ProductID[] productIds = new ProductID[18];

    public int promocoins;
    public string promoSuccessCode = string.Empty;

    public List<int> shareLevels = new List<int>();
    public List<int> rateLevels = new List<int>();
    public string shareMessage, rateMessage, shareUrl;
    public int shareBonus, rateBonus;

    public string moreGamesPackage = string.Empty;

    /// <summary>
    /// The page numbers (ReachedPage) that show an interstitial, as text.
    /// </summary>
    public string admobPlacementsInfo = string.Empty;
    public string otherAdsPlacementsInfo = string.Empty;

    public bool isUnityVideoOnTop;
    public int adpreferencei;
    public float adtoAdDelay;
    public bool isNeedAppsFlyer;
    public float levelCompleteAdDelay, levelFailAdDelay, nextSceneLoadingDelay;

    public string menuAdMarketUrl;

    public string currentPackageMoreGame = string.Empty;
    public Texture2D moreGamesPopupTexture;
    public Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
    Dictionary<string, string> moreGamesIcons = new Dictionary<string, string>();

    static string Url(string file)
    {
        return file.Contains("://") ? file : "file://" + Application.streamingAssetsPath + "/" + file;
    }

    protected IEnumerator LoadXMLData()
    {
        WWW www = new WWW(Url("AdsSettings.xml"));
        yield return www;

        if (www.error != null)
        {
            Debug.LogError("Ad settings couldn't be read: " + www.error);
            yield break;
        }

        XElement root = XDocument.Parse(www.text).Root;
        // Missing elements read as empty text, which the int, bool and float parses below reject
        // with an exception that ends the coroutine.
        Func<string, string> value = name => (string)root.Element(name) ?? string.Empty;
        // Turns "3,6,9" into [3, 6, 9]; empty entries from ",," or a trailing comma are dropped.
        Func<string, List<int>> levels = name => value(name).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

        // Replaces the 18-slot default, so the length becomes the number of product elements; a
        // product lacking the consumable attribute throws on the bool cast.
        productIds = root.Element("products").Elements("product")
            .Select(p => new ProductID { id = (string)p.Attribute("id"), isConsumable = (bool)p.Attribute("consumable") }).ToArray();
        promocoins = int.Parse(value("promocoins"));
        promoSuccessCode = value("promoSuccessCode");
        shareLevels = levels("shareLevels");
        rateLevels = levels("rateLevels");
        shareMessage = value("shareMessage");
        rateMessage = value("rateMessage");
        shareBonus = int.Parse(value("shareBonus"));
        rateBonus = int.Parse(value("rateBonus"));
        shareUrl = value("shareUrl");
        moreGamesPackage = value("moreGamesPackage");
        admobPlacementsInfo = value("admobPlacements");
        otherAdsPlacementsInfo = value("otherAdsPlacements");
        isUnityVideoOnTop = bool.Parse(value("isUnityVideoOnTop"));
        adpreferencei = int.Parse(value("adpreference"));
        adtoAdDelay = float.Parse(value("adtoAdDelay"));
        isNeedAppsFlyer = bool.Parse(value("isNeedAppsFlyer"));
        levelCompleteAdDelay = float.Parse(value("levelCompleteAdDelay"));
        levelFailAdDelay = float.Parse(value("levelFailAdDelay"));
        nextSceneLoadingDelay = float.Parse(value("nextSceneLoadingDelay"));
        menuAdMarketUrl = value("menuAdMarketUrl");
        foreach (XElement game in root.Element("moreGames").Elements("game"))
        {
            // A repeated package overwrites its earlier entry rather than throwing.
            moreGamesPopupBundleIdsValues[(string)game.Attribute("package")] = (int)game.Attribute("coins");
            moreGamesIcons[(string)game.Attribute("package")] = (string)game.Attribute("icon") ?? string.Empty;
        }

        // Waited on so the promoted game is settled before the menu ad or the Menu scene follows.
        yield return StartCoroutine(SaveMoreGameDetails());

        if (value("menuAdImage") != string.Empty)
        {
            WWW image = new WWW(Url(value("menuAdImage")));
            yield return image;
            if (image.error == null)
            {
                // LoadNextLevel is not started on this path.
                MenuAdHandler.Instance.Enable(image.texture);
                yield break;
            }
        }
        // Reached with no menu ad image or when it fails to load.
        StartCoroutine(LoadNextLevel(nextSceneLoadingDelay));
    }

    public IEnumerator LoadNextLevel(float delay)
    {
        // Scaled seconds, so a zero time scale holds the scene switch back.
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Promotes the first game not yet downloaded, with its icon when the settings name one.
    /// </summary>
    protected IEnumerator SaveMoreGameDetails()
    {
        // Before anything is saved, no package counts as downloaded.
        string[] downloaded = PlayerPrefs.GetString(DOWNLOADED_GAMES).Split('#');
        // Candidates follow the dictionary's key order; with every package downloaded the result
        // is empty.
        currentPackageMoreGame = moreGamesPopupBundleIdsValues.Keys.FirstOrDefault(p => !downloaded.Contains(p)) ?? string.Empty;

        // A package listed without an icon attribute skips the download and keeps the previous
        // texture.
        if (currentPackageMoreGame != string.Empty && moreGamesIcons[currentPackageMoreGame] != string.Empty)
        {
            WWW icon = new WWW(Url(moreGamesIcons[currentPackageMoreGame]));
            yield return icon;
            if (icon.error == null)
            {
                moreGamesPopupTexture = icon.texture;
            }
        }

        // MoreGamesPopupHandler.Start may already have checked before a package was chosen, so the
        // button is updated here too.
        if (MoreGamesPopupHandler.Instance != null)
        {
            MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(currentPackageMoreGame != string.Empty);
        }
    }
}
