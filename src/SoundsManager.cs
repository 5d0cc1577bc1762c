/*
 * Callers reach it through myScript and check it for null, so a scene without one plays nothing.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds, one AudioSource each, indexed by Sounds.
/// </summary>
public class SoundsManager : MonoBehaviour
{
    public static SoundsManager myScript;

    public enum Sounds
    {
        MenuBG,
        LC,
        LF,
        BtnAct
    }

    /// <summary>
    /// Order must match Sounds: element 3 is the button click, BtnAct.
    /// </summary>
    public AudioSource[] AudioSources;

    void Awake()
    {
        myScript = this;
    }

    public void PlaySound(Sounds sound, bool loop)
    {
        AudioSources[(int)sound].loop = loop;
        AudioSources[(int)sound].Play();
    }

    public void StopAllSounds()
    {
        for (int i = 0; i < AudioSources.Length; i++)
        {
            AudioSources[i].Stop();
        }
    }
}
