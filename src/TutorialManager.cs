/*
 * Runs a first-play tutorial that walks the player through twelve moves, one hint object at a
 * time. Start schedules the first step only when the IsNeedTut key is absent. Each At_ step sets
 * TutAt and AtTutState and shows its hint. Check_Tut compares the player's current animation state
 * with the move expected at TutAt; on a match it hides that hint and schedules the next step half
 * a second later. The last step calls End_Tut. The step numbers in TutAt do not follow the order
 * in which the steps run.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds whichever instance woke last; other code reaches the tutorial
    /// through it.
    /// </summary>
    public static TutorialManager myScript;

    public GameObject Tap_Right;
    public GameObject Tap_Left;

    public GameObject Swipe_Right;
    public GameObject Swipe_Left;

    public GameObject Swipe_Right_UC;
    public GameObject Swipe_Left_UC;

    public GameObject Swipe_Right_DC;
    public GameObject Swipe_Left_DC;

    public GameObject Swipe_UP_R;
    public GameObject Swipe_UP_L;

    public GameObject Swipe_Down_R;
    public GameObject Swipe_Down_L;

    /// <summary>
    /// Step code that Check_Tut branches on. Steps run in the order 1, 2, 3, 9, 10, 4, 5, 6, 7, 11,
    /// 12, 8, so the number identifies a step rather than its position.
    /// </summary>
    public int TutAt;

    /// <summary>
    /// Mirrors TutAt as an enum value; Check_Tut does not read it.
    /// </summary>
    public TutStates AtTutState;

    /// <summary>
    /// Enum values do not line up with TutAt codes: Punch_Left is value 1 but its step sets TutAt
    /// 5, so do not cast between them.
    /// </summary>
    public enum TutStates
    {
        Punch_Right,
        Punch_Left,
        Kick_R_Mid,
        Kick_R_UC,
        Kick_R_DC,
        Kick_L_Mid,
        Kick_L_UC,
        Kick_L_DC,
        UpperCut_R,
        UpperCut_L,
        MidUpperCut_R,
        MidUpperCut_L

    }


    void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
        // Only the key's presence matters; with no key the first hint appears 4 seconds after
        // start. Invoke finds methods by their name string, so renaming any At_ step or End_Tut
        // breaks the chain without a compile error.
        if (!PlayerPrefs.HasKey(MyGamePrefs.IsNeedTut))
        {
            Invoke("At_Right_Punch", 4f);

        }
    }

    public void Show_Tut()
    {
    }

    /// <summary>
    /// The last step done, or the Skip button: the tutorial is not shown again and the menu opens
    /// on the game modes.
    /// </summary>
    public void End_Tut()
    {
        // Any value would do, since Start and Tween_PlayArea.Tween_In only test this key with
        // HasKey.
        PlayerPrefs.SetString(MyGamePrefs.IsNeedTut, "Done");
        GameManager.myScript.BtnAct_Menu("Tutorial");
    }

    /// <summary>
    /// Each At_ step only turns its hint on; Check_Tut turns it off when it sees the matching move.
    /// </summary>
    public void At_Right_Punch()
    {
        TutAt = 1;
        AtTutState = TutStates.Punch_Right;
        Tap_Right.gameObject.SetActive(true);
    }
    public void At_Right_KiIckMid()
    {
        TutAt = 2;
        AtTutState = TutStates.Kick_R_Mid;
        Swipe_Right.gameObject.SetActive(true);
    }
    public void At_Right_KiIck_UC()
    {
        TutAt = 3;
        AtTutState = TutStates.Kick_R_UC;
        Swipe_Right_UC.gameObject.SetActive(true);
    }
    /// <summary>
    /// Runs after TutAt 3 even though its code is 9; Check_Tut's TutAt 9 branch leads on to
    /// At_MidUpperCut_R.
    /// </summary>
    public void At_UpperCut_R()
    {
        TutAt = 9;
        AtTutState = TutStates.UpperCut_R;
        Swipe_UP_R.gameObject.SetActive(true);
    }
    public void At_MidUpperCut_R()
    {
        TutAt = 10;
        AtTutState = TutStates.MidUpperCut_R;
        Swipe_Down_R.gameObject.SetActive(true);
    }
    public void At_Right_KiIck_DC()
    {
        TutAt = 4;
        AtTutState = TutStates.Kick_R_DC;
        Swipe_Right_DC.gameObject.SetActive(true);
    }

    public void At_Left_Punch()
    {
        TutAt = 5;
        AtTutState = TutStates.Punch_Left;
        Tap_Left.gameObject.SetActive(true);
    }
    public void At_Left_KiIckMid()
    {
        TutAt = 6;
        AtTutState = TutStates.Kick_L_Mid;
        Swipe_Left.gameObject.SetActive(true);

    }
    public void At_Left_KiIck_UC()
    {
        TutAt = 7;
        AtTutState = TutStates.Kick_L_UC;
        Swipe_Left_UC.gameObject.SetActive(true);
    }
    public void At_UpperCut_L()
    {
        TutAt = 11;
        AtTutState = TutStates.UpperCut_L;
        Swipe_UP_L.gameObject.SetActive(true);
    }

    public void At_MidUpperCut_L()
    {
        TutAt = 12;
        AtTutState = TutStates.MidUpperCut_L;
        Swipe_Down_L.gameObject.SetActive(true);

    }

    public void At_Left_KiIck_DC()
    {
        TutAt = 8;
        AtTutState = TutStates.Kick_L_DC;
        Swipe_Left_DC.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reads PlayerController.myScript.PlayerState at the moment of the call, so the move must be
    /// in that state when this runs. The blocks are separate ifs, but TutAt only changes inside the
    /// invoked step, so at most one block matches per call. TutAt keeps its old value until that
    /// step fires 0.5 seconds later.
    /// </summary>
    public void Check_Tut()
    {
        if (TutAt == 1)
        {
            // The first step accepts a punch from either side, and so does the step at TutAt 5.
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_R1 || PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_L1)
            {
                //Hide hint hand of 1st Tut
                Tap_Right.gameObject.SetActive(false);
                Invoke("At_Right_KiIckMid", 0.5f);
            }

        }

        if (TutAt == 2)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_MidR1)
            {
                Swipe_Right.gameObject.SetActive(false);
                Invoke("At_Right_KiIck_UC", 0.5f);
            }
        }
        if (TutAt == 3)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_HighR1)
            {
                Swipe_Right_UC.gameObject.SetActive(false);
                Invoke("At_UpperCut_R", 0.5f);
            }
        }
        if (TutAt == 9)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.UpperCut_R)
            {
                Swipe_UP_R.gameObject.SetActive(false);
                Invoke("At_MidUpperCut_R", 0.5f);
            }
        }
        if (TutAt == 10)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.MidUpperCut_R)
            {
                Swipe_Down_R.gameObject.SetActive(false);
                Invoke("At_Right_KiIck_DC", 0.5f);
            }
        }
        // TutAt 4 is reached from TutAt 10 and hands over to the left-side steps, which start at
        // TutAt 5.
        if (TutAt == 4)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.LowKickRound_R1)
            {
                Swipe_Right_DC.gameObject.SetActive(false);
                Invoke("At_Left_Punch", .5F);
            }
        }
        if (TutAt == 5)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_R1 || PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Puch_L1)
            {
                Tap_Left.gameObject.SetActive(false);
                Invoke("At_Left_KiIckMid", 0.5f);
            }
        }
        if (TutAt == 6)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_MidL1)
            {
                Swipe_Left.gameObject.SetActive(false);
                Invoke("At_Left_KiIck_UC", 0.5f);
            }
        }
        if (TutAt == 7)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.Kick_HighL1)
            {
                Swipe_Left_UC.gameObject.SetActive(false);
                Invoke("At_UpperCut_L", 0.5f);
            }
        }
        if (TutAt == 11)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.UpperCut_L)
            {
                Swipe_UP_L.gameObject.SetActive(false);
                Invoke("At_MidUpperCut_L", 0.5f);
            }
        }
        if (TutAt == 12)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.MidUpperCut_L)
            {
                Swipe_Down_L.gameObject.SetActive(false);
                Invoke("At_Left_KiIck_DC", 0.5f);
            }
        }
        // Last step: it hides the hint and ends the tutorial.
        if (TutAt == 8)
        {
            if (PlayerController.myScript.PlayerState == PlayerController.PlayerAnimStates.LowKickRound_L1)
            {
                Swipe_Left_DC.gameObject.SetActive(false);
                // End_Tut also runs 0.5 seconds later, so the hint is already hidden when the menu
                // opens.
                Invoke("End_Tut", 0.5f);
            }
        }


    }
}
