using UnityEngine;

/// <summary>
/// A waiting slot of the enemy formation and the enemy standing in it; InstatiateAI fills and frees it.
/// </summary>
public class WaitPos : MonoBehaviour
{
    public enum SlotStatus
    {
        Free,
        Occupied
    }
    public SlotStatus Slot_Status = SlotStatus.Free;
    public GameObject CurrentObj;
}
