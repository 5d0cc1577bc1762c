/*
 * Displays a full-screen menu ad from a texture. Awake hides it, Enable fills the image and shows
 * it, and closing or clicking hides it again and starts AdsManager's next-level loading.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnibillWP;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuAdHandler : MonoBehaviour
{

    static MenuAdHandler _instance;
    public static MenuAdHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MenuAdHandler>();
            }
            return _instance;
        }
    }

    [Header("Menu Ad Components")]
    public Image menuAdBg;

    // Use this for initialization
    void Awake()
    {
        _instance = this;
        // Instance uses FindObjectOfType, which skips inactive objects, so the _instance set just
        // before deactivation is what lets callers find this later.
        Disable();
    }

    public void Enable(Texture2D tex)
    {
        // The sprite covers the whole texture, and pivot Vector2.zero puts the pivot at the
        // bottom-left corner.
        menuAdBg.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
        gameObject.SetActive(true);
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        Disable();
        // The coroutine runs on AdsManager because this object has just been deactivated, and an
        // inactive object cannot run coroutines.
        AdsManager.Instance.StartCoroutine(AdsManager.Instance.LoadNextLevel(AdsManager.Instance.nextSceneLoadingDelay));
    }

    public void ClickOnAd()
    {
        Application.OpenURL(AdsManager.Instance.menuAdMarketUrl);
        // Opens the store link first, then closes, so clicking the ad also moves on to the next
        // level.
        Close();
    }
}
