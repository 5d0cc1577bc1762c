using UnityEngine;

/// <summary>
/// Gives other scripts the fighter in play, e.g. for Tween_LC to hide it.
/// </summary>
public class PlayArea_Controller : MonoBehaviour
{
    public static PlayArea_Controller myScript;

    public GameObject MyPlayer;

    void Awake()
    {
        myScript = this;
    }
}
