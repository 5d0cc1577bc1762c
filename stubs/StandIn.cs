// Base of the service stand-ins below: one instance a service, found in the scene as the plug-ins' Instance properties are.
using UnityEngine;

public abstract class StandIn<T> : MonoBehaviour where T : StandIn<T>
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
    }
}
