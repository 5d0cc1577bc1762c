using UnityEngine;

/// <summary>
/// On a Play Games button: full alpha while signed in, half alpha otherwise.
/// </summary>
public class SocialButtonEvents : MonoBehaviour
{
    public void SetBtnEnableStatus()
    {
        float alpha = PlayGameServicesHandler.Instance.IsSignedIn() ? 1f : 0.5f;
        AlphaScript.AlphFade(gameObject, alpha, 0f, 0f, iTween.EaseType.linear, false);
    }
}
