using System.Collections;
using UnityEngine;

/// <summary>
/// Small timing helpers; the coroutines run on this object, so it must stay active.
/// </summary>
public class UtilityRS : MonoBehaviour
{
    public static UtilityRS myScript;

    void Awake()
    {
        myScript = this;
    }

    public void SetActiveWithDelay(GameObject obj, bool active, float delay)
    {
        StartCoroutine(SetActiveAfter(obj, active, delay));
    }

    IEnumerator SetActiveAfter(GameObject obj, bool active, float delay)
    {
        yield return new WaitForSeconds(delay);
        obj.SetActive(active);
    }
}
