/*
 * Swipe_Controller picks one of these states for each tap or swipe and passes it to
 * Set_PlayerState, reaching this component through the static myScript.
 */
using UnityEngine;

/// <summary>
/// Holds the player's current move; each new move is reported to the tutorial.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController myScript;

    public enum PlayerAnimStates
    {
        Idle,
        Puch_R1,
        Puch_L1,
        Kick_MidR1,
        Kick_MidL1,
        Kick_HighR1,
        Kick_HighL1,
        UpperCut_R,
        UpperCut_L,
        MidUpperCut_R,
        MidUpperCut_L,
        LowKickRound_R1,
        LowKickRound_L1
    }
    public PlayerAnimStates PlayerState = PlayerAnimStates.Idle;

    void Awake()
    {
        myScript = this;
    }

    public void Set_PlayerState(PlayerAnimStates _state)
    {
        PlayerState = _state;
        // Scenes without a TutorialManager only store the state, and the stored state is already
        // set when Check_Tut runs.
        if (TutorialManager.myScript != null)
        {
            TutorialManager.myScript.Check_Tut();
        }
    }
}
