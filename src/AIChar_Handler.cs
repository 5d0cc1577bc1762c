using UnityEngine;

/// <summary>
/// On each enemy: whether it may fight, and its walks to a waiting slot or to the fight position.
/// </summary>
public class AIChar_Handler : MonoBehaviour
{
    public bool StartFight;

    public void MoveTo_SlotPos(Transform t)
    {
        MoveTo(t);
    }

    public void MoveTo_Attackpos(Transform t)
    {
        MoveTo(t);
    }

    void MoveTo(Transform t)
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", t.position.x, "y", t.position.y, "z", t.position.z, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.linear));
    }
}
