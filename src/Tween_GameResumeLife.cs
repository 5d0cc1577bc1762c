/*
 * Opens the resume-life panel. It stops the current AI opponent from fighting, sets the game state
 * to Life, turns off swiping, fades in the backdrop and scales the panel up.
 */
using UnityEngine;

public class Tween_GameResumeLife : MonoBehaviour
{
    public static Tween_GameResumeLife myScript;

    public GameObject BlackAlpha;
    public GameObject Panel;


    void Awake()
    {
        myScript = this;
    }

    public void Tween_In()
    {
        AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().StartFight = false;
        GameManager.myScript.m_GameState = GameManager.e_GameState.Life;

        AlphaScript.AlphFade(BlackAlpha, 0.85f, 0.25f, 0f, iTween.EaseType.linear, true);

        iTween.ScaleTo(Panel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0.0f, "easeType", iTween.EaseType.easeInOutExpo, "islocal", true));

        Swipe_Controller.myScript.Is_Swipe = false;
    }
    public void Tween_Out()
    {
        // Only the backdrop is switched off; Panel's scale, StartFight and Is_Swipe stay as
        // Tween_In left them.
        BlackAlpha.gameObject.SetActive(false);
    }
}
