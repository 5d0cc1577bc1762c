/*
 * Manages a native plus button that links to this app's store page. Show creates the button when
 * none exists and shows an existing one. Hide, every scene load and a "unityhideGplus" message
 * hide it. isHidden is static and records the last requested state, so a resumed app refreshes
 * only a visible button.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnibillWP;
using Prime31;
using UnityEngine.SceneManagement;

public class GPlusButtonHandler : MonoBehaviour
{
    static GPlusButtonHandler _instance;
    public static GPlusButtonHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GPlusButtonHandler>();
            }
            return _instance;
        }
    }
    static bool isHidden = true;
    AN_PlusButton PlusButton;
    string PlusUrl = "https://market.android.com/details?id=";

    void Awake()
    {
        _instance = this;
    }

    public void Create()
    {
        if (PlusButton != null)
            return;
        // PlusUrl gets the bundle id appended only here, and the null guard above lets this run
        // once per instance.
        PlusUrl += Application.bundleIdentifier;
        PlusButton = new AN_PlusButton(PlusUrl, AN_PlusBtnSize.STANDARD, AN_PlusBtnAnnotation.INLINE);
        PlusButton.SetGravity(TextAnchor.MiddleRight);
        // Positioned after construction because SetPosition does nothing while PlusButton is null.
        SetPosition(2, 5);
    }

    public void Hide()
    {
        isHidden = true;
        if (PlusButton != null)
        {
            PlusButton.Hide();
        }
    }

    public void Show()
    {
        isHidden = false;
        if (PlusButton != null)
        {
            PlusButton.Show();
        }
        else
        {
            Create();
        }
    }

    void OnApplicationPause(bool IsPaused)
    {
        // Refreshes only on resume (IsPaused false) and only when the last request was to show the
        // button.
        if (IsPaused == false && PlusButton != null && isHidden == false)
        {
            PlusButton.Refresh();
        }
    }

    public void SetPosition(int x, int y)
    {
        if (PlusButton != null)
        {
            PlusButton.SetPosition(x, y);
        }
    }

    /// <summary>
    /// Unity calls this after each scene load, so the button never carries over into a new scene.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        Hide();
    }

    /// <summary>
    /// Takes one string so it can be reached by a string message; the argument is ignored.
    /// </summary>
    void unityhideGplus(string status)
    {
        Hide();
    }
    
}
