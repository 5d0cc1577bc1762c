/*
 * Stores the instance that woke last in a static field; it has no other behaviour.
 */
using UnityEngine;

public class LineRenderSample : MonoBehaviour
{
    public static LineRenderSample myScript;

    void Awake()
    {
        myScript = this;
    }
}
