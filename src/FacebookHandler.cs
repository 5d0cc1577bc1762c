/*
 * Shares the app on Facebook through a library handler's FBShare, either with the product name and
 * the ads manager's share URL or with a caller's title, URL and optional description. Instance
 * falls back to FindObjectOfType when Awake has not set it yet.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnibillWP;
using Prime31;
using UnityEngine.SceneManagement;

public class FacebookHandler : MonoBehaviour
{

    static FacebookHandler _instance;
    public static FacebookHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FacebookHandler>();
            }
            return _instance;
        }
    }


	void Awake()
    {
        _instance = this;
    }

    public void Share()
    {
        CaltaVoLibHandler.Instance.FBShare(Application.productName, AdsManager.Instance.shareUrl);
        // Calls AdsManager's ShareCallback by name two seconds later, whether or not the share
        // completed, because nothing here waits for a result.
        AdsManager.Instance.Invoke("ShareCallback", 2f);
    }

    public void Share(string title, string url, string description = null)
    {
        if (string.IsNullOrEmpty(description))
        {
            CaltaVoLibHandler.Instance.FBShare(title, url);
        }
        else
        {
            // The description rides inside the URL argument after a tab, so "u" and "d" become
            // "u\td".
            CaltaVoLibHandler.Instance.FBShare(title, url + "\t" + description);
        }
    }
}
