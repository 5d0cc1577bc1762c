/*
 * Moves AI characters through left and right queues: GoToWaitPos moves characters from LEFTAI and
 * RIGHTAI into free WaitPos slots and into WaitingAIL and WaitingAIR, and Attack moves one waiter
 * into AttackingAI and sends it to the generator's fight position. Each WaitPos keeps a
 * Slot_Status and CurrentObj pair for the character holding it, and these lists and slot fields
 * are changed together at each step. Update maps the A, S and D keys to these steps and to the
 * boss spawn on AIChar_Generator.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstatiateAI : MonoBehaviour
{
    public static InstatiateAI Instance;
    public GameObject L_AI, R_AI;
    public List<GameObject> LEFTAI, RIGHTAI;
    public List<GameObject> WaitingAIL, WaitingAIR, AttackingAI;
    public List<GameObject> LWaitpos, RWaitpos;
    public int MaxAIinLevel;
    void Awake()
    {
        Instance = this;
        // Random.Range with int arguments excludes the upper bound, so this picks 2, 3 or 4.
        MaxAIinLevel = Random.Range(2, 5);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// For each free slot found, the character at index z of LEFTAI is sent there, the slot is
    /// marked Occupied and records it in CurrentObj, and the character moves from LEFTAI to
    /// WaitingAIL.
    /// </summary>
    public void GoToWaitPos()
    {
        for (int z = 0; z <= LEFTAI.Count; z++)
        {
            for (int j = 0; j < LWaitpos.Count; j++)
            {
                if (LWaitpos[j].GetComponent<WaitPos>().Slot_Status == WaitPos.SlotStatus.Free)
                {
                    // Stops further assignments once the source list has been emptied.
                    if (LEFTAI.Count > 0)
                    {
                        LEFTAI[z].GetComponent<AIChar_Handler>().MoveTo_SlotPos(LWaitpos[j].transform);
                        LWaitpos[j].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Occupied;
                        LWaitpos[j].GetComponent<WaitPos>().CurrentObj = LEFTAI[z];
                        WaitingAIL.Add(LEFTAI[z]);
                        LEFTAI.Remove(LEFTAI[z]);
                    }
                }
            }

        }
        // The right side repeats the same steps with RIGHTAI, RWaitpos and WaitingAIR.
        for (int z = 0; z <= RIGHTAI.Count; z++)
        {
            for (int j = 0; j < RWaitpos.Count; j++)
            {
                if (RWaitpos[j].GetComponent<WaitPos>().Slot_Status == WaitPos.SlotStatus.Free)
                {
                    if (RIGHTAI.Count > 0)
                    {
                        RIGHTAI[z].GetComponent<AIChar_Handler>().MoveTo_SlotPos(RWaitpos[j].transform);
                        RWaitpos[j].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Occupied;
                        RWaitpos[j].GetComponent<WaitPos>().CurrentObj = RIGHTAI[z];
                        WaitingAIR.Add(RIGHTAI[z]);
                        RIGHTAI.Remove(RIGHTAI[z]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Random.Range(0, 2) gives 0 or 1, choosing a side only when both have waiters; otherwise the
    /// non-empty side is used, and when both are empty RightAttack runs and does nothing because of
    /// its own count check.
    /// </summary>
    public void Attack()
    {
        int number = Random.Range(0, 2);
        if(WaitingAIL.Count > 0 && WaitingAIR.Count > 0)
        {
            if (number == 0)
            {
                LeftAttack();
            }
            else
            {
                RightAttack();
            }

        }
        else if(WaitingAIL.Count == 0)
        {
            RightAttack();
        }
        else
        {
            LeftAttack();
        }


        
       
    }

    /// <summary>
    /// With a single waiter, the slot is found by scanning for any slot whose CurrentObj is set,
    /// and that slot is freed and cleared.
    /// </summary>
    public void LeftAttack()
    {
        if (WaitingAIL.Count != 0)
        {
            int waiter = Random.Range(0, WaitingAIL.Count);
            if (WaitingAIL.Count == 1)
            {
                for (int j = 0; j < LWaitpos.Count; j++)
                {
                    if (LWaitpos[j].GetComponent<WaitPos>().CurrentObj != null)
                    {
                        LWaitpos[j].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Free;
                        AttackingAI.Add(WaitingAIL[0]); WaitingAIL.Remove(WaitingAIL[0]);
                        LWaitpos[j].GetComponent<WaitPos>().CurrentObj = null;
                        // The last entry in AttackingAI is the one just added, so it is the
                        // character sent to the fight position.
                        AttackingAI[AttackingAI.Count - 1].GetComponent<AIChar_Handler>().MoveTo_Attackpos(AIChar_Generator.myScript.AI_FightPosR.transform);
                    }
                }
            }
            else
            {
                // With several waiters, the random waiter is sent and its slot freed.
                int slot = LWaitpos.FindIndex(p => p.GetComponent<WaitPos>().CurrentObj == WaitingAIL[waiter]);
                LWaitpos[slot].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Free;
                AttackingAI.Add(LWaitpos[slot].GetComponent<WaitPos>().CurrentObj);
                WaitingAIL.Remove(LWaitpos[slot].GetComponent<WaitPos>().CurrentObj);
                LWaitpos[slot].GetComponent<WaitPos>().CurrentObj = null;
                AttackingAI[AttackingAI.Count - 1].GetComponent<AIChar_Handler>().MoveTo_Attackpos(AIChar_Generator.myScript.AI_FightPosR.transform);
            }

        }
    }
    /// <summary>
    /// Mirror of LeftAttack for WaitingAIR and the RWaitpos slots; it sends the waiter to the same
    /// AI_FightPosR transform.
    /// </summary>
    public void RightAttack()
    {
        if (WaitingAIR.Count != 0)
        {
            int waiter = Random.Range(0, WaitingAIR.Count);
            if (WaitingAIR.Count == 1)
            {
                for (int j = 0; j < RWaitpos.Count; j++)
                {
                    if (RWaitpos[j].GetComponent<WaitPos>().CurrentObj != null)
                    {
                        RWaitpos[j].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Free;
                        AttackingAI.Add(WaitingAIR[0]); WaitingAIR.Remove(WaitingAIR[0]);
                        RWaitpos[j].GetComponent<WaitPos>().CurrentObj = null;
                        AttackingAI[AttackingAI.Count - 1].GetComponent<AIChar_Handler>().MoveTo_Attackpos(AIChar_Generator.myScript.AI_FightPosR.transform);
                    }
                }
            }
            else
            {

                // FindIndex matches on the object each slot recorded, so a valid index depends on
                // WaitingAIR and the slots' CurrentObj fields staying in step.
                int slot = RWaitpos.FindIndex(p => p.GetComponent<WaitPos>().CurrentObj == WaitingAIR[waiter]);
                RWaitpos[slot].GetComponent<WaitPos>().Slot_Status = WaitPos.SlotStatus.Free;
                AttackingAI.Add(RWaitpos[slot].GetComponent<WaitPos>().CurrentObj);
                WaitingAIR.Remove(RWaitpos[slot].GetComponent<WaitPos>().CurrentObj);
                RWaitpos[slot].GetComponent<WaitPos>().CurrentObj = null;
                AttackingAI[AttackingAI.Count - 1].GetComponent<AIChar_Handler>().MoveTo_Attackpos(AIChar_Generator.myScript.AI_FightPosR.transform);
            }

        }
    }
    
    // Update is called once per frame
    void Update()
    {
        // Keyboard shortcuts: A fills the wait slots, S sends one waiter to attack and D asks
        // AIChar_Generator to generate the boss.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Instance.GoToWaitPos();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            Instance.Attack();
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            AIChar_Generator.myScript.BossGenerate();
        }
    }

   
}
