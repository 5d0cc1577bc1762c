using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the alpha of an object's Image. One AlphaScript per object does the fade in its Update; a
/// new AlphFade call replaces the running one. The fade is linear, whatever the ease type.
/// </summary>
public class AlphaScript : MonoBehaviour
{
    Image image;
    float from, to, time, delay, elapsed;
    bool running, begun;

    /// <summary>
    /// activate true switches the object on first; false leaves it as it is, so a fade to zero
    /// keeps it active until someone deactivates it.
    /// </summary>
    public static void AlphFade(GameObject obj, float alpha, float time, float delay = 0f, iTween.EaseType easeType = iTween.EaseType.linear, bool activate = false)
    {
        if (activate)
        {
            obj.SetActive(true);
        }

        AlphaScript fade = obj.GetComponent<AlphaScript>();
        if (fade == null)
        {
            fade = obj.AddComponent<AlphaScript>();
        }

        fade.image = obj.GetComponent<Image>();
        fade.to = alpha;
        fade.time = time;
        fade.delay = delay;
        fade.elapsed = 0f;
        fade.begun = false;
        fade.running = true;

        // With neither delay nor duration the alpha is set at once.
        if (delay <= 0f && time <= 0f)
        {
            fade.Apply(1f);
        }
    }

    void Update()
    {
        if (!running)
        {
            return;
        }

        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }

        Apply(time <= 0f ? 1f : (elapsed - delay) / time);
    }

    void Apply(float t)
    {
        if (!begun)
        {
            begun = true;
            from = image.color.a;
        }

        Color color = image.color;
        color.a = Mathf.Lerp(from, to, t);
        image.color = color;
        running = t < 1f;
    }
}
