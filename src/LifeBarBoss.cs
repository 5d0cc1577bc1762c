using UnityEngine;

/// <summary>
/// Exposes the boss life bar through a static instance field.
/// </summary>
public class LifeBarBoss : MonoBehaviour
{
    public static LifeBarBoss myScript;

    void Awake()
    {
        myScript = this;
    }
    void OnEnable()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
   
}
