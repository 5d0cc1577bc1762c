using System;
using UnityEngine;

/// <summary>
/// While Is_Swipe is on, turns each tap or swipe (press position to release position) into a player
/// move: taps punch, sideways and diagonal swipes kick, straight ones upper-cut on the side pressed.
/// </summary>
public class Swipe_Controller : MonoBehaviour
{
    public static Swipe_Controller myScript;

    public bool Is_Swipe;

    Vector3 mv_DownPos;

    void Awake()
    {
        myScript = this;
    }

    void Update()
    {
        // Kept while swipes are off too, so a touch held across the countdown's end counts from its press.
        if (Input.GetMouseButtonDown(0))
        {
            mv_DownPos = Input.mousePosition;
        }
        if (!Is_Swipe)
        {
            return;
        }
        if (Input.GetMouseButtonUp(0))
        {
            PlayerController.myScript.Set_PlayerState(Get_Move(mv_DownPos, Input.mousePosition));
        }
    }

    /// <summary>Moves shorter than 5% of the screen height are taps; longer ones fall in eight 45° sectors.</summary>
    PlayerController.PlayerAnimStates Get_Move(Vector3 _down, Vector3 _up)
    {
        float dx = _up.x - _down.x, dy = _up.y - _down.y;
        bool rightHalf = _down.x >= Screen.width / 2f;
        if (Math.Abs(dx) < Screen.height * 0.05f && Math.Abs(dy) < Screen.height * 0.05f)
        {
            return rightHalf ? PlayerController.PlayerAnimStates.Puch_R1 : PlayerController.PlayerAnimStates.Puch_L1;
        }
        // 0 is right, counting 45° steps anticlockwise to 4 (left) and clockwise to -4 (left).
        switch ((int)Math.Round(Math.Atan2(dy, dx) / (Math.PI / 4)))
        {
            case 0: return PlayerController.PlayerAnimStates.Kick_MidR1;
            case 1: return PlayerController.PlayerAnimStates.Kick_HighR1;
            case 2: return rightHalf ? PlayerController.PlayerAnimStates.UpperCut_R : PlayerController.PlayerAnimStates.UpperCut_L;
            case 3: return PlayerController.PlayerAnimStates.Kick_HighL1;
            case -1: return PlayerController.PlayerAnimStates.LowKickRound_R1;
            case -2: return rightHalf ? PlayerController.PlayerAnimStates.MidUpperCut_R : PlayerController.PlayerAnimStates.MidUpperCut_L;
            case -3: return PlayerController.PlayerAnimStates.LowKickRound_L1;
            default: return PlayerController.PlayerAnimStates.Kick_MidL1;
        }
    }
}
